/*
 * Maps a numeric type index to the metadata object that the XAML runtime uses to create, fill and
 * convert instances of one type. CreateXamlType reads the name and System.Type for that index from
 * two parallel tables. A switch on the same index then chooses how to describe the type. Platform
 * and primitive types become bare XamlSystemBaseType objects. Every other case builds a
 * XamlUserType whose base type is looked up by name, with creation, collection, enum, boxing and
 * member data attached as delegates and strings. An index with no case label yields null, and the
 * number inside each helper's name repeats the case label it belongs to.
 */
namespace winreg.winreg_XamlTypeInfo
{
    /// <summary>
    /// XamlTypeInfoProvider provides metadata to the XAML infrastructure including support for XAML
    /// compilation, Binding and Resources.
    /// </summary>
    internal partial class XamlTypeInfoProvider
    {
        /// <summary>
        /// Builds the metadata object for one slot. typeIndex selects both the entries in the two
        /// lookup tables and the switch case, so one index always yields the same kind of
        /// description. The method keeps no cache of its own: each call constructs a new object
        /// and, for user types, calls GetXamlTypeByName again to resolve the base.
        /// </summary>
        private Microsoft.UI.Xaml.Markup.IXamlType CreateXamlType(int typeIndex)
        {
            // Starts as null and is replaced only inside a matching case, so an index without a
            // case label comes back as null from this method.
            XamlSystemBaseType xamlType = null;
            // Declared without a value. Every case that uses it assigns a new XamlUserType first,
            // as C# definite-assignment rules require, and then hands the configured object to
            // xamlType.
            XamlUserType userType;
            // Name and runtime type come from two tables indexed alike. Slot 6, for example,
            // supplies the name and type that case 6 wraps as a Control-based user type with 46
            // members. The two tables and the case labels must therefore list types in the same
            // order, or a case would attach members to the wrong type.
            string typeName = _typeNameTable[typeIndex];
            // These table reads run before the switch for every index, including one that later
            // matches no case, so typeIndex has to be valid for both tables.
            global::System.Type type = _typeTable[typeIndex];

            // Each label is a fixed slot number. Cases take a few shapes: bare system types; user
            // types with an Activator delegate; enums with name/value pairs; nullable wrappers
            // with a boxed type; collections with CollectionAdd; and stubs flagged through
            // SetIsReturnTypeStub. Base types are always given as name strings, or as null.
            switch (typeIndex)
            {
                // Slot 0 describes a ResourceDictionary subclass. Its base is given by the full
                // platform name, so it is resolved through the same name lookup as every other
                // base string in this switch, not through a direct type reference.
                case 0:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.ResourceDictionary"));
                    // Activator and StaticInitializer are delegates to helper methods of this
                    // partial class whose names repeat the slot number, here 0. Moving a type to
                    // another slot means renaming its helpers as well, or the case would point at
                    // another type's helpers.
                    userType.Activator = Activate_0_XamlControlsResources;
                    userType.StaticInitializer = StaticInitializer_0_XamlControlsResources;
                    // Only this case sets DictionaryAdd, which fits its ResourceDictionary base:
                    // keyed entries go through MapAdd_0, and CollectionAdd is left unset for this
                    // type.
                    userType.DictionaryAdd = MapAdd_0_XamlControlsResources;
                    // One member name is registered. Names are plain strings, so nothing checks at
                    // build time that UseCompactResources still exists on the type; a rename must
                    // be mirrored here by hand.
                    userType.AddMemberName("UseCompactResources");
                    xamlType = userType;
                    break;

                // Slots 1, 2 and 3 need no base, activator or members. XamlSystemBaseType takes
                // only the name and type read from the tables.
                case 1:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                case 2:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                case 3:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // Slot 4 is a Window subclass flagged with SetIsLocalType, as are the app's pages
                // and view models further down. Slot 250 is the only other Window-based entry in
                // this switch.
                case 4:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Window"));
                    userType.Activator = Activate_4_InitWindow;
                    userType.StaticInitializer = StaticInitializer_4_InitWindow;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Another bare system type, placed between the window at 4 and the grid control at
                // 6.
                case 5:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // Slot 6 is the grid control, with 46 registered member names. That is the largest
                // list among the Control-based entries here; the others are 47, 157, 252 and 323.
                // Its members RowDetailsVisibilityMode, ClipboardCopyMode, GridLinesVisibility,
                // HeadersVisibility and SelectionMode share names with the enum entries at slots
                // 25, 27, 28, 29 and 32.
                case 6:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                    // Unlike the stub slots, this entry supplies an Activator delegate as well as
                    // a StaticInitializer.
                    userType.Activator = Activate_6_DataGrid;
                    userType.StaticInitializer = StaticInitializer_6_DataGrid;
                    // Member names are registered in the listed order. Nothing here compares them
                    // with the type's real properties, so a renamed property silently drops out of
                    // this list until its string is updated.
                    userType.AddMemberName("HorizontalScrollBarVisibility");
                    userType.AddMemberName("VerticalScrollBarVisibility");
                    userType.AddMemberName("AutoGenerateColumns");
                    userType.AddMemberName("RowGroupHeaderPropertyNameAlternative");
                    userType.AddMemberName("IsReadOnly");
                    // Columns is registered as an ordinary member name. The collection type at
                    // slot 10 has a base named Collection`1 of DataGridColumn and carries its own
                    // CollectionAdd.
                    userType.AddMemberName("Columns");
                    userType.AddMemberName("RowDetailsTemplate");
                    userType.AddMemberName("RowDetailsVisibilityMode");
                    userType.AddMemberName("AlternatingRowBackground");
                    userType.AddMemberName("AlternatingRowForeground");
                    userType.AddMemberName("AreRowDetailsFrozen");
                    userType.AddMemberName("AreRowGroupHeadersFrozen");
                    userType.AddMemberName("CanUserReorderColumns");
                    userType.AddMemberName("CanUserResizeColumns");
                    userType.AddMemberName("CanUserSortColumns");
                    userType.AddMemberName("CellStyle");
                    userType.AddMemberName("ClipboardCopyMode");
                    userType.AddMemberName("ColumnHeaderHeight");
                    userType.AddMemberName("ColumnHeaderStyle");
                    // ColumnWidth shares the name of the DataGridLength-related slot 23, which is
                    // the only entry in this switch that sets CreateFromStringMethod.
                    userType.AddMemberName("ColumnWidth");
                    userType.AddMemberName("DataFetchSize");
                    userType.AddMemberName("DragIndicatorStyle");
                    userType.AddMemberName("DropLocationIndicatorStyle");
                    userType.AddMemberName("FrozenColumnCount");
                    userType.AddMemberName("GridLinesVisibility");
                    userType.AddMemberName("HeadersVisibility");
                    userType.AddMemberName("HorizontalGridLinesBrush");
                    userType.AddMemberName("IsValid");
                    userType.AddMemberName("IncrementalLoadingThreshold");
                    userType.AddMemberName("IncrementalLoadingTrigger");
                    // ItemsSource is a plain name here; nothing in this list says whether a member
                    // is a collection, a template or a scalar.
                    userType.AddMemberName("ItemsSource");
                    userType.AddMemberName("MaxColumnWidth");
                    userType.AddMemberName("MinColumnWidth");
                    userType.AddMemberName("RowBackground");
                    userType.AddMemberName("RowForeground");
                    userType.AddMemberName("RowHeight");
                    userType.AddMemberName("RowHeaderWidth");
                    userType.AddMemberName("RowHeaderStyle");
                    userType.AddMemberName("RowStyle");
                    userType.AddMemberName("SelectionMode");
                    userType.AddMemberName("SelectedIndex");
                    userType.AddMemberName("SelectedItem");
                    userType.AddMemberName("VerticalGridLinesBrush");
                    userType.AddMemberName("CurrentColumn");
                    userType.AddMemberName("RowGroupHeaderStyles");
                    userType.AddMemberName("SelectedItems");
                    xamlType = userType;
                    break;

                // Slots 7, 8 and 9 are three more bare system types, wrapped with just their table
                // name and type.
                case 7:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                case 8:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                case 9:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // Slot 10 is an observable collection whose base is named in generic form. The
                // backtick-1 suffix marks a type with one type argument, here DataGridColumn. The
                // entry has no Activator and is flagged as a return-type stub, but items can still
                // be appended through VectorAdd_10.
                case 10:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<CommunityToolkit.WinUI.UI.Controls.DataGridColumn>"));
                    userType.StaticInitializer = StaticInitializer_10_ObservableCollection;
                    // CollectionAdd is the delegate for appending an item to an instance of this
                    // collection. Slot 11 below gives its Collection-named neighbour an Add
                    // delegate of its own.
                    userType.CollectionAdd = VectorAdd_10_ObservableCollection;
                    // Flagged as a return-type stub and given no Activator, so this entry offers
                    // no delegate for constructing the collection itself.
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Slot 11's initializer is named for Collection. Its base is Object and, unlike
                // slot 10, it carries an Activator alongside its own CollectionAdd.
                case 11:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_11_Collection;
                    userType.StaticInitializer = StaticInitializer_11_Collection;
                    userType.CollectionAdd = VectorAdd_11_Collection;
                    xamlType = userType;
                    break;

                // Slot 12 is the column base class, derived from DependencyObject, with 19 member
                // names and no Activator. Slots 37 and 49 name it directly as their base, and slot
                // 36 reaches it through 37.
                case 12:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                    // Only a StaticInitializer is set. With no Activator, this entry supplies no
                    // constructor delegate for the column base.
                    userType.StaticInitializer = StaticInitializer_12_DataGridColumn;
                    userType.AddMemberName("ActualWidth");
                    userType.AddMemberName("CanUserReorder");
                    userType.AddMemberName("CanUserResize");
                    userType.AddMemberName("CanUserSort");
                    userType.AddMemberName("CellStyle");
                    // ClipboardContentBinding is registered here and again at slot 37, the
                    // bound-column entry. The two lists are maintained independently, so the
                    // repetition is what keeps the name on both.
                    userType.AddMemberName("ClipboardContentBinding");
                    userType.AddMemberName("DisplayIndex");
                    userType.AddMemberName("DragIndicatorStyle");
                    userType.AddMemberName("HeaderStyle");
                    userType.AddMemberName("Header");
                    userType.AddMemberName("IsAutoGenerated");
                    userType.AddMemberName("IsFrozen");
                    userType.AddMemberName("IsReadOnly");
                    userType.AddMemberName("MaxWidth");
                    userType.AddMemberName("MinWidth");
                    // SortDirection shares its type name with two later entries: slot 18 wraps a
                    // nullable of DataGridSortDirection, and slot 20 lists Ascending and
                    // Descending.
                    userType.AddMemberName("SortDirection");
                    userType.AddMemberName("Tag");
                    userType.AddMemberName("Visibility");
                    userType.AddMemberName("Width");
                    xamlType = userType;
                    break;

                // Slots 13 to 17 are five bare system types in a row, each wrapped only with its
                // name and type.
                case 13:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                case 14:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                case 15:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                case 16:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                case 17:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // Nullable wrapper. The base is System.ValueType, SetBoxedType points at the
                // DataGridSortDirection entry found by name, and BoxInstance is the generic
                // BoxType method closed over that same enum.
                case 18:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                    userType.SetBoxedType(GetXamlTypeByName("CommunityToolkit.WinUI.UI.Controls.DataGridSortDirection"));
                    // BoxType<T> is assigned as a method group, not called here. T must match the
                    // type named in SetBoxedType on the previous line, or the two settings would
                    // describe different underlying types.
                    userType.BoxInstance = userType.BoxType<CommunityToolkit.WinUI.UI.Controls.DataGridSortDirection>;
                    userType.StaticInitializer = StaticInitializer_18_Nullable;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Slot 19's initializer is named for ValueType, and its base is Object. For
                // example, slot 20 names System.Enum as base, slot 21 names System.ValueType, and
                // that lookup ends at this slot, whose own base is Object.
                case 19:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.StaticInitializer = StaticInitializer_19_ValueType;
                    xamlType = userType;
                    break;

                // Slot 20 is the first enum. Its base is System.Enum, and each AddEnumValue pairs
                // a text name with a boxed enum member, so the name "Descending" is registered
                // against DataGridSortDirection.Descending.
                case 20:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.StaticInitializer = StaticInitializer_20_DataGridSortDirection;
                    // The parentheses around the value only group the expression. The enum member
                    // is passed where an object is expected, so it is boxed.
                    userType.AddEnumValue("Ascending", (CommunityToolkit.WinUI.UI.Controls.DataGridSortDirection.Ascending));
                    userType.AddEnumValue("Descending", (CommunityToolkit.WinUI.UI.Controls.DataGridSortDirection.Descending));
                    xamlType = userType;
                    break;

                // Slot 21 sits between the enum at 20 and the ValueType entry at 19. It has its
                // own StaticInitializer and no members, values or Activator.
                case 21:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                    userType.StaticInitializer = StaticInitializer_21_Enum;
                    xamlType = userType;
                    break;

                case 22:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // Slot 23 is a struct that also accepts text. CreateFromStringMethod passes the
                // raw string unchanged to DataGridLength.ConvertFromString, so whatever that
                // method returns or throws becomes the outcome of the conversion.
                case 23:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                    userType.StaticInitializer = StaticInitializer_23_DataGridLength;
                    // The lambda adds no trimming and no null or empty check, so an empty or null
                    // string reaches ConvertFromString as it is.
                    userType.CreateFromStringMethod = (string x) => CommunityToolkit.WinUI.UI.Controls.DataGridLength.ConvertFromString(x);
                    // Stub flag and no Activator. Values of this struct can come through the
                    // string converter above, but this entry has no constructor delegate.
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 24:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // Slot 25 lists three row-details visibility values. Its type name matches the
                // grid member RowDetailsVisibilityMode registered at slot 6.
                case 25:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.StaticInitializer = StaticInitializer_25_DataGridRowDetailsVisibilityMode;
                    userType.AddEnumValue("VisibleWhenSelected", (CommunityToolkit.WinUI.UI.Controls.DataGridRowDetailsVisibilityMode.VisibleWhenSelected));
                    userType.AddEnumValue("Visible", (CommunityToolkit.WinUI.UI.Controls.DataGridRowDetailsVisibilityMode.Visible));
                    userType.AddEnumValue("Collapsed", (CommunityToolkit.WinUI.UI.Controls.DataGridRowDetailsVisibilityMode.Collapsed));
                    xamlType = userType;
                    break;

                case 26:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // None is registered here and again in slots 28, 29 and 54 for different enums.
                // Each entry keeps its own name table, so the same text maps to a different enum
                // value depending on the type.
                case 27:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.StaticInitializer = StaticInitializer_27_DataGridClipboardCopyMode;
                    userType.AddEnumValue("None", (CommunityToolkit.WinUI.UI.Controls.DataGridClipboardCopyMode.None));
                    userType.AddEnumValue("ExcludeHeader", (CommunityToolkit.WinUI.UI.Controls.DataGridClipboardCopyMode.ExcludeHeader));
                    userType.AddEnumValue("IncludeHeader", (CommunityToolkit.WinUI.UI.Controls.DataGridClipboardCopyMode.IncludeHeader));
                    xamlType = userType;
                    break;

                // Slot 28 has four grid-line values. All is registered as a name of its own here
                // rather than being built from Horizontal and Vertical.
                case 28:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.StaticInitializer = StaticInitializer_28_DataGridGridLinesVisibility;
                    userType.AddEnumValue("None", (CommunityToolkit.WinUI.UI.Controls.DataGridGridLinesVisibility.None));
                    userType.AddEnumValue("Horizontal", (CommunityToolkit.WinUI.UI.Controls.DataGridGridLinesVisibility.Horizontal));
                    userType.AddEnumValue("Vertical", (CommunityToolkit.WinUI.UI.Controls.DataGridGridLinesVisibility.Vertical));
                    userType.AddEnumValue("All", (CommunityToolkit.WinUI.UI.Controls.DataGridGridLinesVisibility.All));
                    xamlType = userType;
                    break;

                // Slot 29 has the same shape as 28, with Column and Row where 28 has Horizontal
                // and Vertical.
                case 29:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.StaticInitializer = StaticInitializer_29_DataGridHeadersVisibility;
                    userType.AddEnumValue("None", (CommunityToolkit.WinUI.UI.Controls.DataGridHeadersVisibility.None));
                    userType.AddEnumValue("Column", (CommunityToolkit.WinUI.UI.Controls.DataGridHeadersVisibility.Column));
                    userType.AddEnumValue("Row", (CommunityToolkit.WinUI.UI.Controls.DataGridHeadersVisibility.Row));
                    userType.AddEnumValue("All", (CommunityToolkit.WinUI.UI.Controls.DataGridHeadersVisibility.All));
                    xamlType = userType;
                    break;

                case 30:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // Passing null as the base leaves this entry with no base description at all. The
                // same null base is used for slots 35, 66, 158, 300, 326, 327, 409 and 411, and
                // every one of those has an initializer name beginning with I.
                case 31:
                    userType = new XamlUserType(this, typeName, type, null);
                    userType.StaticInitializer = StaticInitializer_31_IEnumerable;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Two selection values, Extended and Single. The grid at slot 6 registers a
                // SelectionMode member of the same name.
                case 32:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.StaticInitializer = StaticInitializer_32_DataGridSelectionMode;
                    userType.AddEnumValue("Extended", (CommunityToolkit.WinUI.UI.Controls.DataGridSelectionMode.Extended));
                    userType.AddEnumValue("Single", (CommunityToolkit.WinUI.UI.Controls.DataGridSelectionMode.Single));
                    xamlType = userType;
                    break;

                // Observable collection of Style, with the same shape as slot 10. The stub has
                // CollectionAdd but no Activator, and the Collection-named slot 34 that follows
                // carries the Activator.
                case 33:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<Microsoft.UI.Xaml.Style>"));
                    userType.StaticInitializer = StaticInitializer_33_ObservableCollection;
                    userType.CollectionAdd = VectorAdd_33_ObservableCollection;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Slot 34 mirrors slot 11: base Object, an Activator, a StaticInitializer and a
                // CollectionAdd.
                case 34:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_34_Collection;
                    userType.StaticInitializer = StaticInitializer_34_Collection;
                    userType.CollectionAdd = VectorAdd_34_Collection;
                    xamlType = userType;
                    break;

                // Slot 35 is another stub with a null base, but it has no CollectionAdd. Slot 158,
                // whose initializer also names IList, does have one; the two are separate table
                // slots.
                case 35:
                    userType = new XamlUserType(this, typeName, type, null);
                    userType.StaticInitializer = StaticInitializer_35_IList;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Slot 36 is a text column whose base is the bound column at 37, which in turn
                // names the column base at 12. The chain is resolved one name at a time. FontStyle
                // and FontWeight share names with the enum at 39 and the stub at 40.
                case 36:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.WinUI.UI.Controls.DataGridBoundColumn"));
                    userType.Activator = Activate_36_DataGridTextColumn;
                    userType.StaticInitializer = StaticInitializer_36_DataGridTextColumn;
                    userType.AddMemberName("FontFamily");
                    userType.AddMemberName("FontSize");
                    userType.AddMemberName("FontStyle");
                    userType.AddMemberName("FontWeight");
                    userType.AddMemberName("Foreground");
                    xamlType = userType;
                    break;

                // Slot 37 has no Activator. Its four members add to those registered at slot 12,
                // and ClipboardContentBinding appears in both lists.
                case 37:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.WinUI.UI.Controls.DataGridColumn"));
                    userType.StaticInitializer = StaticInitializer_37_DataGridBoundColumn;
                    userType.AddMemberName("Binding");
                    userType.AddMemberName("ClipboardContentBinding");
                    userType.AddMemberName("EditingElementStyle");
                    userType.AddMemberName("ElementStyle");
                    xamlType = userType;
                    break;

                case 38:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // Font styles from Windows.UI.Text, written with the global:: prefix. That prefix
                // makes the name resolve from the root namespace, so it cannot bind to a nested
                // namespace with the same spelling.
                case 39:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.StaticInitializer = StaticInitializer_39_FontStyle;
                    userType.AddEnumValue("Normal", (global::Windows.UI.Text.FontStyle.Normal));
                    userType.AddEnumValue("Oblique", (global::Windows.UI.Text.FontStyle.Oblique));
                    userType.AddEnumValue("Italic", (global::Windows.UI.Text.FontStyle.Italic));
                    xamlType = userType;
                    break;

                // FontWeight is a struct, so it gets System.ValueType as base and the stub flag
                // instead of enum values.
                case 40:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                    userType.StaticInitializer = StaticInitializer_40_FontWeight;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Slot 41 is the first app page: Page base, Activator, StaticInitializer and
                // SetIsLocalType, with no member names. The later Page-based slots use this same
                // shape unless a comment there says otherwise.
                case 41:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_41_AnimalDetail;
                    userType.StaticInitializer = StaticInitializer_41_AnimalDetail;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Slots 42 and 43 are bare system types.
                case 42:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                case 43:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                case 44:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_44_AnimalReportDetail;
                    userType.StaticInitializer = StaticInitializer_44_AnimalReportDetail;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Object-based local type with an Activator and no members. Slots 46, 114, 116,
                // 117, 133, 137, 155, 166 to 168 and 210 to 212, all with Converter-named helpers,
                // have exactly this shape.
                case 45:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_45_TrueToVisibleConverter;
                    userType.StaticInitializer = StaticInitializer_45_TrueToVisibleConverter;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 46:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_46_DateFormatConverter;
                    userType.StaticInitializer = StaticInitializer_46_DateFormatConverter;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Progress ring control with six members. Its TemplateSettings member shares its
                // name with the DependencyObject-based stub at slot 48.
                case 47:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                    userType.Activator = Activate_47_ProgressRing;
                    userType.StaticInitializer = StaticInitializer_47_ProgressRing;
                    userType.AddMemberName("IsActive");
                    userType.AddMemberName("IsIndeterminate");
                    userType.AddMemberName("Maximum");
                    userType.AddMemberName("Minimum");
                    userType.AddMemberName("TemplateSettings");
                    userType.AddMemberName("Value");
                    xamlType = userType;
                    break;

                // DependencyObject-based stub with no Activator and no members; only the
                // initializer and the stub flag are set.
                case 48:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                    userType.StaticInitializer = StaticInitializer_48_ProgressRingTemplateSettings;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Template column based directly on the column base at 12, not on the bound column
                // at 37. It therefore does not take the Binding and ElementStyle names that slot
                // 37 registers.
                case 49:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.WinUI.UI.Controls.DataGridColumn"));
                    userType.Activator = Activate_49_DataGridTemplateColumn;
                    userType.StaticInitializer = StaticInitializer_49_DataGridTemplateColumn;
                    userType.AddMemberName("CellTemplate");
                    userType.AddMemberName("CellEditingTemplate");
                    xamlType = userType;
                    break;

                // Panel-derived layout control with five members. The entries right after it
                // include a Thickness stub at 53 and a StretchChild enum at 54, the same name as
                // its last member.
                case 50:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Panel"));
                    userType.Activator = Activate_50_WrapPanel;
                    userType.StaticInitializer = StaticInitializer_50_WrapPanel;
                    userType.AddMemberName("Orientation");
                    userType.AddMemberName("HorizontalSpacing");
                    userType.AddMemberName("VerticalSpacing");
                    userType.AddMemberName("Padding");
                    userType.AddMemberName("StretchChild");
                    xamlType = userType;
                    break;

                // Slots 51 and 52 are bare system types.
                case 51:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                case 52:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // Thickness is a struct described only as a ValueType-based stub, with no members
                // or string converter.
                case 53:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                    userType.StaticInitializer = StaticInitializer_53_Thickness;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Only two names, None and Last. Any other text has no entry in this enum's name
                // table.
                case 54:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.StaticInitializer = StaticInitializer_54_StretchChild;
                    userType.AddEnumValue("None", (CommunityToolkit.WinUI.UI.Controls.StretchChild.None));
                    userType.AddEnumValue("Last", (CommunityToolkit.WinUI.UI.Controls.StretchChild.Last));
                    xamlType = userType;
                    break;

                // Icon element with a single member, Source, and an Activator.
                case 55:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.IconElement"));
                    userType.Activator = Activate_55_ImageIcon;
                    userType.StaticInitializer = StaticInitializer_55_ImageIcon;
                    userType.AddMemberName("Source");
                    xamlType = userType;
                    break;

                // Slots 56 and 57 are bare system types.
                case 56:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                case 57:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // One of four slots whose helper names end in CEHZReport: 58, 138, 205 and 232.
                // They are different entries and are told apart by the full names in the tables,
                // not by these helper suffixes.
                case 58:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_58_CEHZReport;
                    userType.StaticInitializer = StaticInitializer_58_CEHZReport;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Progress bar based on RangeBase, not Control, so only the four members added at
                // this level are listed. TemplateSettings shares its name with the stub at 61.
                case 59:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Primitives.RangeBase"));
                    userType.Activator = Activate_59_ProgressBar;
                    userType.StaticInitializer = StaticInitializer_59_ProgressBar;
                    userType.AddMemberName("IsIndeterminate");
                    userType.AddMemberName("ShowPaused");
                    userType.AddMemberName("ShowError");
                    userType.AddMemberName("TemplateSettings");
                    xamlType = userType;
                    break;

                // Slot 60 is a bare system type.
                case 60:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // Template-settings stub based on DependencyObject, matching the member name on
                // the progress bar at 59.
                case 61:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                    userType.StaticInitializer = StaticInitializer_61_ProgressBarTemplateSettings;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Slots 62 and 63 are local pages with the usual Activator and initializer pair.
                case 62:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_62_BreedRegions;
                    userType.StaticInitializer = StaticInitializer_62_BreedRegions;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 63:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_63_BreedsPage;
                    userType.StaticInitializer = StaticInitializer_63_BreedsPage;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // First of the ObservableObject-based view models, with the base given by its full
                // CommunityToolkit.Mvvm name and 13 member names. The paging names
                // NaplnPrvuStranu, PredoslaStrana, DalsiaStrana, PoslednaStrana, PageNumber,
                // PageCount, PageSize and PageSizes recur in slots 77, 85, 122, 171, 200 and 224.
                case 64:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    userType.Activator = Activate_64_ByciViewModel;
                    userType.StaticInitializer = StaticInitializer_64_ByciViewModel;
                    userType.AddMemberName("NaplnPrvuStranu");
                    userType.AddMemberName("PredoslaStrana");
                    userType.AddMemberName("DalsiaStrana");
                    userType.AddMemberName("PoslednaStrana");
                    userType.AddMemberName("CmdClearFilter");
                    userType.AddMemberName("PageNumber");
                    userType.AddMemberName("PageCount");
                    userType.AddMemberName("Byci");
                    userType.AddMemberName("PageSize");
                    userType.AddMemberName("SearchLin");
                    userType.AddMemberName("SearchReg");
                    // Byci and byciViewModels are both registered, as two separate names spelled
                    // exactly as written.
                    userType.AddMemberName("byciViewModels");
                    userType.AddMemberName("PageSizes");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // ObservableObject itself, with base Object and no Activator. The view-model slots
                // reach it by name as their base.
                case 65:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.StaticInitializer = StaticInitializer_65_ObservableObject;
                    xamlType = userType;
                    break;

                // Null-based stub whose initializer names ICommand. It has no CollectionAdd and no
                // members.
                case 66:
                    userType = new XamlUserType(this, typeName, type, null);
                    userType.StaticInitializer = StaticInitializer_66_ICommand;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Observable collection of winreg.Helpers.PlisApiModel.Byk. Its Collection-named
                // slot 68 has the Activator, and slot 69 describes the item type itself.
                case 67:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<winreg.Helpers.PlisApiModel.Byk>"));
                    userType.StaticInitializer = StaticInitializer_67_ObservableCollection;
                    userType.CollectionAdd = VectorAdd_67_ObservableCollection;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Same shape as slots 11 and 34: base Object, Activator, initializer and
                // CollectionAdd.
                case 68:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_68_Collection;
                    userType.StaticInitializer = StaticInitializer_68_Collection;
                    userType.CollectionAdd = VectorAdd_68_Collection;
                    xamlType = userType;
                    break;

                // Item type with 15 upper-case member names and base Object. They are registered
                // exactly as spelled, so a property renamed in the model needs the same change
                // here.
                case 69:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_69_Byk;
                    userType.StaticInitializer = StaticInitializer_69_Byk;
                    userType.AddMemberName("LIN");
                    userType.AddMemberName("REG");
                    userType.AddMemberName("USCISLO");
                    userType.AddMemberName("MENO");
                    userType.AddMemberName("DATNAR");
                    userType.AddMemberName("PL1");
                    userType.AddMemberName("KR1");
                    userType.AddMemberName("PL2");
                    userType.AddMemberName("KR2");
                    userType.AddMemberName("PL3");
                    userType.AddMemberName("KR3");
                    userType.AddMemberName("PL4");
                    userType.AddMemberName("KR4");
                    userType.AddMemberName("DATREG");
                    userType.AddMemberName("GENOM_BYK");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // DateTime described as a user type: System.ValueType base and 15 member names,
                // with no Activator and no stub flag. Its DayOfWeek and Kind members have the
                // System.DayOfWeek and DateTimeKind types, which are registered as enums at slots
                // 328 and 329.
                case 70:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                    userType.StaticInitializer = StaticInitializer_70_DateTime;
                    userType.AddMemberName("Date");
                    userType.AddMemberName("Day");
                    userType.AddMemberName("DayOfWeek");
                    userType.AddMemberName("DayOfYear");
                    userType.AddMemberName("Hour");
                    userType.AddMemberName("Kind");
                    userType.AddMemberName("Microsecond");
                    userType.AddMemberName("Millisecond");
                    userType.AddMemberName("Minute");
                    userType.AddMemberName("Month");
                    userType.AddMemberName("Nanosecond");
                    userType.AddMemberName("Second");
                    // Ticks is the raw count of 100-nanosecond intervals. It is the one name in
                    // this list that is not a calendar or clock component.
                    userType.AddMemberName("Ticks");
                    userType.AddMemberName("TimeOfDay");
                    userType.AddMemberName("Year");
                    xamlType = userType;
                    break;

                // Slot 71 is a bare system type.
                case 71:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // Observable collection of winreg.ViewModel.ByciViewModel, followed by its
                // Collection-named base at 73 with the Activator.
                case 72:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<winreg.ViewModel.ByciViewModel>"));
                    userType.StaticInitializer = StaticInitializer_72_ObservableCollection;
                    userType.CollectionAdd = VectorAdd_72_ObservableCollection;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 73:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_73_Collection;
                    userType.StaticInitializer = StaticInitializer_73_Collection;
                    userType.CollectionAdd = VectorAdd_73_Collection;
                    xamlType = userType;
                    break;

                // List stub with base Object: CollectionAdd is set but no Activator. Slots 82, 86,
                // 103, 123, 165, 220, 244 and 297 use the same shape.
                case 74:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.StaticInitializer = StaticInitializer_74_List;
                    userType.CollectionAdd = VectorAdd_74_List;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Slots 75 and 76 are local pages.
                case 75:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_75_Byci;
                    userType.StaticInitializer = StaticInitializer_75_Byci;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 76:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_76_CountriesPage;
                    userType.StaticInitializer = StaticInitializer_76_CountriesPage;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // The same paging names as slot 64, plus CmdClearFilter, with FarmaSettingss and
                // FarmyDB as its data members: 13 names in all.
                case 77:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    userType.Activator = Activate_77_FarmSettingsViewModel;
                    userType.StaticInitializer = StaticInitializer_77_FarmSettingsViewModel;
                    userType.AddMemberName("NaplnPrvuStranu");
                    userType.AddMemberName("PredoslaStrana");
                    userType.AddMemberName("DalsiaStrana");
                    userType.AddMemberName("PoslednaStrana");
                    userType.AddMemberName("CmdClearFilter");
                    userType.AddMemberName("PageNumber");
                    userType.AddMemberName("PageCount");
                    // FarmaSettingss is registered with a doubled final s, exactly as written
                    // here.
                    userType.AddMemberName("FarmaSettingss");
                    userType.AddMemberName("FarmyDB");
                    userType.AddMemberName("PageSize");
                    userType.AddMemberName("SearchText");
                    userType.AddMemberName("farmySRViewModels");
                    userType.AddMemberName("PageSizes");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Observable collection of winreg.Model.FarmaSettings. Slot 79 is its
                // Collection-named base, and slot 80 is the item type.
                case 78:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<winreg.Model.FarmaSettings>"));
                    userType.StaticInitializer = StaticInitializer_78_ObservableCollection;
                    userType.CollectionAdd = VectorAdd_78_ObservableCollection;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 79:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_79_Collection;
                    userType.StaticInitializer = StaticInitializer_79_Collection;
                    userType.CollectionAdd = VectorAdd_79_Collection;
                    xamlType = userType;
                    break;

                // Twelve members. The first eleven, id through lng, are the same names in the same
                // order as the first eleven of slot 89, and SHOWFARM is the one this type adds.
                case 80:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_80_FarmaSettings;
                    userType.StaticInitializer = StaticInitializer_80_FarmaSettings;
                    userType.AddMemberName("id");
                    userType.AddMemberName("farmCode");
                    userType.AddMemberName("farmName");
                    userType.AddMemberName("farmState");
                    userType.AddMemberName("farmStateShort");
                    userType.AddMemberName("farmAddress");
                    userType.AddMemberName("farmCode5");
                    userType.AddMemberName("farmDistrict");
                    userType.AddMemberName("farmRegion");
                    userType.AddMemberName("lat");
                    userType.AddMemberName("lng");
                    userType.AddMemberName("SHOWFARM");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Nullable of double. SetBoxedType names Double, BoxInstance is BoxType<double>,
                // and with the stub flag and no Activator this entry offers no constructor.
                case 81:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                    userType.SetBoxedType(GetXamlTypeByName("Double"));
                    userType.BoxInstance = userType.BoxType<double>;
                    userType.StaticInitializer = StaticInitializer_81_Nullable;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 82:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.StaticInitializer = StaticInitializer_82_List;
                    userType.CollectionAdd = VectorAdd_82_List;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Observable collection of winreg.ViewModel.FarmySRViewModel, with its
                // Collection-named base at 84.
                case 83:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<winreg.ViewModel.FarmySRViewModel>"));
                    userType.StaticInitializer = StaticInitializer_83_ObservableCollection;
                    userType.CollectionAdd = VectorAdd_83_ObservableCollection;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 84:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_84_Collection;
                    userType.StaticInitializer = StaticInitializer_84_Collection;
                    userType.CollectionAdd = VectorAdd_84_Collection;
                    xamlType = userType;
                    break;

                // Thirteen names, like slot 64, but with FarmStates, FarmaSRs and FarmState and
                // without CmdClearFilter.
                case 85:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    userType.Activator = Activate_85_FarmySRViewModel;
                    userType.StaticInitializer = StaticInitializer_85_FarmySRViewModel;
                    userType.AddMemberName("NaplnPrvuStranu");
                    userType.AddMemberName("PredoslaStrana");
                    userType.AddMemberName("DalsiaStrana");
                    userType.AddMemberName("PoslednaStrana");
                    userType.AddMemberName("PageNumber");
                    userType.AddMemberName("PageCount");
                    userType.AddMemberName("FarmStates");
                    userType.AddMemberName("FarmaSRs");
                    userType.AddMemberName("PageSize");
                    userType.AddMemberName("FarmState");
                    userType.AddMemberName("SearchText");
                    userType.AddMemberName("farmySRViewModels");
                    userType.AddMemberName("PageSizes");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 86:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.StaticInitializer = StaticInitializer_86_List;
                    userType.CollectionAdd = VectorAdd_86_List;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Observable collection of winreg.Model.FarmaSR. Slot 88 is its Collection-named
                // base, and slot 89 is the item.
                case 87:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<winreg.Model.FarmaSR>"));
                    userType.StaticInitializer = StaticInitializer_87_ObservableCollection;
                    userType.CollectionAdd = VectorAdd_87_ObservableCollection;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 88:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_88_Collection;
                    userType.StaticInitializer = StaticInitializer_88_Collection;
                    userType.CollectionAdd = VectorAdd_88_Collection;
                    xamlType = userType;
                    break;

                // Twenty members: the eleven shared with slot 80, followed by nine more, including
                // four lastsync timestamps and four counts.
                case 89:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_89_FarmaSR;
                    userType.StaticInitializer = StaticInitializer_89_FarmaSR;
                    userType.AddMemberName("id");
                    userType.AddMemberName("farmCode");
                    userType.AddMemberName("farmName");
                    userType.AddMemberName("farmState");
                    userType.AddMemberName("farmStateShort");
                    userType.AddMemberName("farmAddress");
                    userType.AddMemberName("farmCode5");
                    userType.AddMemberName("farmDistrict");
                    userType.AddMemberName("farmRegion");
                    userType.AddMemberName("lat");
                    userType.AddMemberName("lng");
                    userType.AddMemberName("osNumber");
                    userType.AddMemberName("lastsync_at");
                    userType.AddMemberName("lastsync_OS_at");
                    userType.AddMemberName("lastsync_OV_at");
                    userType.AddMemberName("lastsync_KY_at");
                    userType.AddMemberName("osipCount");
                    userType.AddMemberName("ovCount");
                    userType.AddMemberName("koCount");
                    userType.AddMemberName("hdcount");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Nullable DateTime. SetBoxedType names System.DateTime with its namespace, while
                // slot 81 names plain Double, so each string has to match how that type is keyed
                // in the name lookup.
                case 90:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                    userType.SetBoxedType(GetXamlTypeByName("System.DateTime"));
                    userType.BoxInstance = userType.BoxType<System.DateTime>;
                    userType.StaticInitializer = StaticInitializer_90_Nullable;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Slots 91, 92 and 93 are local pages with the usual Activator and initializer
                // pair.
                case 91:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_91_FarmSettings;
                    userType.StaticInitializer = StaticInitializer_91_FarmSettings;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 92:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_92_FarmySR;
                    userType.StaticInitializer = StaticInitializer_92_FarmySR;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 93:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_93_HairColourPage;
                    userType.StaticInitializer = StaticInitializer_93_HairColourPage;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Web view based on FrameworkElement, with five members. The stubs at 96, 97 and
                // 98 carry initializers named CoreWebView2, Color and Uri, next to the members
                // CoreWebView2, DefaultBackgroundColor and Source.
                case 94:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.FrameworkElement"));
                    userType.Activator = Activate_94_WebView2;
                    userType.StaticInitializer = StaticInitializer_94_WebView2;
                    userType.AddMemberName("CanGoBack");
                    userType.AddMemberName("CanGoForward");
                    userType.AddMemberName("CoreWebView2");
                    userType.AddMemberName("DefaultBackgroundColor");
                    userType.AddMemberName("Source");
                    xamlType = userType;
                    break;

                // Slot 95 is a bare system type.
                case 95:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // CoreWebView2 is a class, so its stub names Object as base.
                case 96:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.StaticInitializer = StaticInitializer_96_CoreWebView2;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Color is a struct: ValueType base, stub flag and no members.
                case 97:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                    userType.StaticInitializer = StaticInitializer_97_Color;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Uri is a class, so its base is Object even though it is flagged as a stub like
                // the structs beside it.
                case 98:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.StaticInitializer = StaticInitializer_98_Uri;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Slots 99 and 100 are local pages.
                case 99:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_99_Instructions;
                    userType.StaticInitializer = StaticInitializer_99_Instructions;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 100:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_100_MessageCode;
                    userType.StaticInitializer = StaticInitializer_100_MessageCode;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Settings view model with 39 names: twelve command names first, then 27 data
                // members for connection, account, log and farm settings. No paging names are
                // registered for this one.
                case 101:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    userType.Activator = Activate_101_SettingsViewModel;
                    userType.StaticInitializer = StaticInitializer_101_SettingsViewModel;
                    userType.AddMemberName("NaplnData");
                    // SaveCEHZCredentailsCmd and SavePLISCredentailsCmd keep the spelling
                    // Credentails; the strings are registered exactly as written.
                    userType.AddMemberName("SaveCEHZCredentailsCmd");
                    userType.AddMemberName("SavePLISCredentailsCmd");
                    userType.AddMemberName("SaveDbCredentialsCmd");
                    userType.AddMemberName("SaveCEHZApiCmd");
                    userType.AddMemberName("SavePLISApiCmd");
                    userType.AddMemberName("SaveLogSettingsCmd");
                    userType.AddMemberName("SaveAddMissingOSSettingsCmd");
                    userType.AddMemberName("SaveAddRaceSettingsCmd");
                    userType.AddMemberName("SaveAddFatherSettingsCmd");
                    userType.AddMemberName("SaveShowErrorAnimalsCmd");
                    userType.AddMemberName("SaveDefaultSucklerDiaryCmd");
                    userType.AddMemberName("dbServer");
                    userType.AddMemberName("dbPort");
                    userType.AddMemberName("dbPassword");
                    userType.AddMemberName("dbUser");
                    userType.AddMemberName("menoCEHZ");
                    userType.AddMemberName("passCEHZ");
                    userType.AddMemberName("apiCEHZ");
                    userType.AddMemberName("CEHZApiNames");
                    userType.AddMemberName("apiPLIS");
                    userType.AddMemberName("PlisApiNames");
                    userType.AddMemberName("menoPLIS");
                    userType.AddMemberName("passPLIS");
                    userType.AddMemberName("logDir");
                    userType.AddMemberName("year");
                    userType.AddMemberName("animalCode");
                    userType.AddMemberName("logLevel");
                    userType.AddMemberName("farm");
                    userType.AddMemberName("LogLevels");
                    userType.AddMemberName("NrOfYears");
                    userType.AddMemberName("ListAnimalCodes");
                    userType.AddMemberName("FarmList");
                    userType.AddMemberName("AutoOSmissingAddUtils");
                    userType.AddMemberName("AddRaceSettings");
                    userType.AddMemberName("AddFatherSettings");
                    userType.AddMemberName("ShowErrorAnimals");
                    userType.AddMemberName("DefaultSuckler");
                    userType.AddMemberName("DefaultDiary");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Slot 102 is a bare system type.
                case 102:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // List stub with CollectionAdd and no Activator.
                case 103:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.StaticInitializer = StaticInitializer_103_List;
                    userType.CollectionAdd = VectorAdd_103_List;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Card control based on ButtonBase, with eight members. Its ContentAlignment
                // member shares its name with the enum at 107.
                case 104:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Primitives.ButtonBase"));
                    userType.Activator = Activate_104_SettingsCard;
                    userType.StaticInitializer = StaticInitializer_104_SettingsCard;
                    userType.AddMemberName("Description");
                    userType.AddMemberName("Header");
                    userType.AddMemberName("HeaderIcon");
                    userType.AddMemberName("IsClickEnabled");
                    userType.AddMemberName("ActionIcon");
                    userType.AddMemberName("ActionIconToolTip");
                    userType.AddMemberName("ContentAlignment");
                    userType.AddMemberName("IsActionIconVisible");
                    xamlType = userType;
                    break;

                // Slots 105 and 106 are bare system types.
                case 105:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                case 106:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // Right, Left and Vertical. This enum comes from CommunityToolkit.WinUI.Controls,
                // a different namespace from the CommunityToolkit.WinUI.UI.Controls enums used by
                // the grid.
                case 107:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.StaticInitializer = StaticInitializer_107_ContentAlignment;
                    userType.AddEnumValue("Right", (CommunityToolkit.WinUI.Controls.ContentAlignment.Right));
                    userType.AddEnumValue("Left", (CommunityToolkit.WinUI.Controls.ContentAlignment.Left));
                    userType.AddEnumValue("Vertical", (CommunityToolkit.WinUI.Controls.ContentAlignment.Vertical));
                    xamlType = userType;
                    break;

                // Markup extension. SetIsMarkupExtension is set here and on its base at 109, which
                // names MarkupExtension as its own base. Of the two, only this subclass has an
                // Activator.
                case 108:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.WinUI.TextIconExtension"));
                    userType.Activator = Activate_108_FontIconExtension;
                    userType.StaticInitializer = StaticInitializer_108_FontIconExtension;
                    userType.AddMemberName("Glyph");
                    userType.AddMemberName("FontFamily");
                    userType.SetIsMarkupExtension();
                    xamlType = userType;
                    break;

                // No Activator. This base extension contributes six member names, and the subclass
                // at 108 does not repeat them.
                case 109:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Markup.MarkupExtension"));
                    userType.StaticInitializer = StaticInitializer_109_TextIconExtension;
                    userType.AddMemberName("FontSize");
                    userType.AddMemberName("FontWeight");
                    userType.AddMemberName("FontStyle");
                    userType.AddMemberName("Foreground");
                    userType.AddMemberName("IsTextScaleFactorEnabled");
                    userType.AddMemberName("MirroredWhenRightToLeft");
                    userType.SetIsMarkupExtension();
                    xamlType = userType;
                    break;

                // Slot 110 is a bare system type.
                case 110:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // Slots 111, 112 and 113 are local pages.
                case 111:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_111_MiniSettings;
                    userType.StaticInitializer = StaticInitializer_111_MiniSettings;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 112:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_112_Settings;
                    userType.StaticInitializer = StaticInitializer_112_Settings;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 113:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_113_WinregChanges;
                    userType.StaticInitializer = StaticInitializer_113_WinregChanges;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Converter-named local type with base Object and an Activator.
                case 114:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_114_StringToAnoNie;
                    userType.StaticInitializer = StaticInitializer_114_StringToAnoNie;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Slot 115 is a local page.
                case 115:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_115_CreateCRHZReport;
                    userType.StaticInitializer = StaticInitializer_115_CreateCRHZReport;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 116:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_116_CheckedSourceConverter;
                    userType.StaticInitializer = StaticInitializer_116_CheckedSourceConverter;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 117:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_117_ColorTextConverter;
                    userType.StaticInitializer = StaticInitializer_117_ColorTextConverter;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Column header based on ContentControl, not on any grid type, with two separator
                // members.
                case 118:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentControl"));
                    userType.Activator = Activate_118_DataGridColumnHeader;
                    userType.StaticInitializer = StaticInitializer_118_DataGridColumnHeader;
                    userType.AddMemberName("SeparatorBrush");
                    userType.AddMemberName("SeparatorVisibility");
                    xamlType = userType;
                    break;

                // UserControl with a single member, IsRunning. Unlike the toolkit controls, it is
                // flagged local.
                case 119:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userType.Activator = Activate_119_PercentageProgress;
                    userType.StaticInitializer = StaticInitializer_119_PercentageProgress;
                    userType.AddMemberName("IsRunning");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Slots 120 and 121 are local pages.
                case 120:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_120_CRHZAnimals;
                    userType.StaticInitializer = StaticInitializer_120_CRHZAnimals;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 121:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_121_CRHZKrajiny;
                    userType.StaticInitializer = StaticInitializer_121_CRHZKrajiny;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Twenty names: the four paging commands, NaplnMoveNames and UsneCisloChanged,
                // then paging counters, filter inputs and two collections. A local FilterObject
                // type is registered right after, at 124.
                case 122:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    userType.Activator = Activate_122_IndRegisterViewModel;
                    userType.StaticInitializer = StaticInitializer_122_IndRegisterViewModel;
                    userType.AddMemberName("NaplnPrvuStranu");
                    userType.AddMemberName("PredoslaStrana");
                    userType.AddMemberName("DalsiaStrana");
                    userType.AddMemberName("PoslednaStrana");
                    userType.AddMemberName("NaplnMoveNames");
                    userType.AddMemberName("UsneCisloChanged");
                    userType.AddMemberName("PageNumber");
                    userType.AddMemberName("PageCount");
                    userType.AddMemberName("PageSize");
                    userType.AddMemberName("Filter");
                    userType.AddMemberName("OperationName");
                    userType.AddMemberName("OperationType");
                    userType.AddMemberName("UsneCislo");
                    userType.AddMemberName("SelectedStartDate");
                    userType.AddMemberName("SelectedEndDate");
                    userType.AddMemberName("SelectedFarmCode");
                    userType.AddMemberName("SelectedState");
                    // cRHZPohybs and cRHZPohybyViewModels are two separate registered names.
                    userType.AddMemberName("cRHZPohybs");
                    userType.AddMemberName("cRHZPohybyViewModels");
                    userType.AddMemberName("PageSizes");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // List stub with CollectionAdd and no Activator.
                case 123:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.StaticInitializer = StaticInitializer_123_List;
                    userType.CollectionAdd = VectorAdd_123_List;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Object-based local type with five members, PropertyPath, Op, Value, Min and Max.
                // The FilterOperacia enum follows at 125.
                case 124:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_124_FilterObject;
                    userType.StaticInitializer = StaticInitializer_124_FilterObject;
                    userType.AddMemberName("PropertyPath");
                    userType.AddMemberName("Op");
                    userType.AddMemberName("Value");
                    userType.AddMemberName("Min");
                    userType.AddMemberName("Max");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Local enum with nine operation names. Apart from slot 275, it is the only enum
                // here flagged with SetIsLocalType.
                case 125:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.StaticInitializer = StaticInitializer_125_FilterOperacia;
                    userType.AddEnumValue("Equals", (global::winreg.Model.FilterOperacia.Equals));
                    userType.AddEnumValue("Contains", (global::winreg.Model.FilterOperacia.Contains));
                    userType.AddEnumValue("StartsWith", (global::winreg.Model.FilterOperacia.StartsWith));
                    userType.AddEnumValue("EndsWith", (global::winreg.Model.FilterOperacia.EndsWith));
                    userType.AddEnumValue("GreaterThan", (global::winreg.Model.FilterOperacia.GreaterThan));
                    userType.AddEnumValue("GreaterOrEqual", (global::winreg.Model.FilterOperacia.GreaterOrEqual));
                    userType.AddEnumValue("LessThan", (global::winreg.Model.FilterOperacia.LessThan));
                    userType.AddEnumValue("LessOrEqual", (global::winreg.Model.FilterOperacia.LessOrEqual));
                    userType.AddEnumValue("Between", (global::winreg.Model.FilterOperacia.Between));
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Observable collection of winreg.Model.IndRegister. Slot 127 is its
                // Collection-named base, and slot 128 is the item.
                case 126:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<winreg.Model.IndRegister>"));
                    userType.StaticInitializer = StaticInitializer_126_ObservableCollection;
                    userType.CollectionAdd = VectorAdd_126_ObservableCollection;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 127:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_127_Collection;
                    userType.StaticInitializer = StaticInitializer_127_Collection;
                    userType.CollectionAdd = VectorAdd_127_Collection;
                    xamlType = userType;
                    break;

                // The largest list among the Object-based local types, with 43 names. The numbered
                // groups krv_n, plemeno_n and plemeno_nskr each run for n from 1 to 4.
                case 128:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_128_IndRegister;
                    userType.StaticInitializer = StaticInitializer_128_IndRegister;
                    userType.AddMemberName("rowNumber");
                    userType.AddMemberName("dateMove");
                    userType.AddMemberName("dateMove2");
                    userType.AddMemberName("farmFromCode");
                    userType.AddMemberName("farmFromName");
                    userType.AddMemberName("farmToCode");
                    userType.AddMemberName("farmToName");
                    userType.AddMemberName("moveCode");
                    userType.AddMemberName("moveOpFullName");
                    userType.AddMemberName("moveOpFullName2");
                    userType.AddMemberName("ageInMonths");
                    userType.AddMemberName("animalCode");
                    userType.AddMemberName("bornDate");
                    userType.AddMemberName("color");
                    userType.AddMemberName("farmaNarodeniaCode");
                    userType.AddMemberName("farmaNarodeniaName");
                    userType.AddMemberName("motherCode");
                    userType.AddMemberName("motherColor");
                    userType.AddMemberName("deadDate");
                    userType.AddMemberName("sex");
                    userType.AddMemberName("krv_1");
                    userType.AddMemberName("plemeno_1");
                    userType.AddMemberName("plemeno_1skr");
                    userType.AddMemberName("krv_2");
                    userType.AddMemberName("plemeno_2");
                    userType.AddMemberName("plemeno_2skr");
                    userType.AddMemberName("krv_3");
                    userType.AddMemberName("plemeno_3");
                    userType.AddMemberName("plemeno_3skr");
                    userType.AddMemberName("krv_4");
                    userType.AddMemberName("plemeno_4");
                    userType.AddMemberName("plemeno_4skr");
                    userType.AddMemberName("sucklerCow");
                    userType.AddMemberName("dairyCow");
                    userType.AddMemberName("moveType");
                    userType.AddMemberName("datumPrisunu");
                    userType.AddMemberName("farmPrisunu");
                    userType.AddMemberName("moveOpPrisunFullName");
                    userType.AddMemberName("datumOdsunu");
                    userType.AddMemberName("farmOdsunu");
                    // moveOpOdusnFullName is spelled with Odusn, unlike Odsunu in its neighbours,
                    // and is registered exactly as written.
                    userType.AddMemberName("moveOpOdusnFullName");
                    userType.AddMemberName("fatherCode");
                    userType.AddMemberName("speciesCode");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // The boxed-type string is Int32, the CLR name, while BoxType uses the C# alias
                // int; both refer to System.Int32.
                case 129:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                    userType.SetBoxedType(GetXamlTypeByName("Int32"));
                    userType.BoxInstance = userType.BoxType<int>;
                    userType.StaticInitializer = StaticInitializer_129_Nullable;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Nullable bool. Boolean is the CLR name behind the bool alias used in
                // BoxType<bool>.
                case 130:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                    userType.SetBoxedType(GetXamlTypeByName("Boolean"));
                    userType.BoxInstance = userType.BoxType<bool>;
                    userType.StaticInitializer = StaticInitializer_130_Nullable;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Observable collection of winreg.ViewModel.IndRegisterViewModel, with its
                // Collection-named base at 132.
                case 131:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<winreg.ViewModel.IndRegisterViewModel>"));
                    userType.StaticInitializer = StaticInitializer_131_ObservableCollection;
                    userType.CollectionAdd = VectorAdd_131_ObservableCollection;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 132:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_132_Collection;
                    userType.StaticInitializer = StaticInitializer_132_Collection;
                    userType.CollectionAdd = VectorAdd_132_Collection;
                    xamlType = userType;
                    break;

                // Converter-named local type with the usual Activator.
                case 133:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_133_TrueToAnoNie;
                    userType.StaticInitializer = StaticInitializer_133_TrueToAnoNie;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Slots 134, 135 and 136 are local pages. Slot 134 is the first of three whose
                // helper names end in CRHZPohyby; the others are 159 and 239.
                case 134:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_134_CRHZPohyby;
                    userType.StaticInitializer = StaticInitializer_134_CRHZPohyby;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 135:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_135_CRHZReportNew;
                    userType.StaticInitializer = StaticInitializer_135_CRHZReportNew;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 136:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_136_ErrorDetail;
                    userType.StaticInitializer = StaticInitializer_136_ErrorDetail;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Converter-named local type with base Object.
                case 137:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_137_CheckedImageConverter;
                    userType.StaticInitializer = StaticInitializer_137_CheckedImageConverter;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Page with one member, ViewModel. The next slot, 139, is a view-model type
                // registered only as a stub.
                case 138:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_138_CEHZReport;
                    userType.StaticInitializer = StaticInitializer_138_CEHZReport;
                    userType.AddMemberName("ViewModel");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Both SetIsReturnTypeStub and SetIsLocalType: a local view model with no
                // Activator and no members. Slots 147, 160, 223, 233 and 240 follow the same
                // pattern.
                case 139:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    userType.StaticInitializer = StaticInitializer_139_ReportKyViewModel;
                    userType.SetIsReturnTypeStub();
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Ninety-nine names. There are 17 command and handler names, 16 Foreground names,
                // then input values, Visibility and Enabled switches, and finally item sources and
                // labels. Slot 234 has the same list with two differences.
                case 140:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    userType.Activator = Activate_140_CreateKyCRHZViewModel;
                    userType.StaticInitializer = StaticInitializer_140_CreateKyCRHZViewModel;
                    userType.AddMemberName("GoBackCmd");
                    userType.AddMemberName("CloseMessageCmd");
                    userType.AddMemberName("SaveCmd");
                    userType.AddMemberName("SubmitCmd");
                    userType.AddMemberName("ClearCmd");
                    userType.AddMemberName("FindFarmCmd");
                    userType.AddMemberName("DownloadTemplateCmd");
                    userType.AddMemberName("UploadTemplateCmd");
                    userType.AddMemberName("OpenCalendarCmd");
                    // GridDoubleTappedHandler, KeyHandler and the other handler names are
                    // registered like any property. Nothing in this list tells commands apart from
                    // data.
                    userType.AddMemberName("GridDoubleTappedHandler");
                    userType.AddMemberName("KeyHandler");
                    userType.AddMemberName("AutoSuggestBoxChanged");
                    userType.AddMemberName("RaceChanged");
                    userType.AddMemberName("RaceKeyDown");
                    userType.AddMemberName("CalendarKeyDown");
                    userType.AddMemberName("LostFocus");
                    userType.AddMemberName("GotFocus");
                    userType.AddMemberName("InputDateForeground");
                    userType.AddMemberName("InputDateUhynForeground");
                    userType.AddMemberName("InputDatNarodForeground");
                    userType.AddMemberName("InputTypeForeground");
                    userType.AddMemberName("InputCategoryForeground");
                    userType.AddMemberName("InputCountForeground");
                    userType.AddMemberName("InputStateForeground");
                    userType.AddMemberName("InputExportFarmForeground");
                    userType.AddMemberName("InputAnimalForeground");
                    userType.AddMemberName("InputAnimalFromForeground");
                    userType.AddMemberName("InputRaceForeground");
                    userType.AddMemberName("InputBloodForeground");
                    userType.AddMemberName("InputAnimalToForeground");
                    userType.AddMemberName("InputFarmForeground");
                    userType.AddMemberName("InputBrookerFarmForeground");
                    userType.AddMemberName("InputsZameranieForeground");
                    userType.AddMemberName("InputAnimal");
                    userType.AddMemberName("InputAnimalEnabled");
                    userType.AddMemberName("InputAnimalFrom");
                    userType.AddMemberName("InputAnimalTo");
                    userType.AddMemberName("InputRace1");
                    userType.AddMemberName("InputRace2");
                    userType.AddMemberName("InputRace3");
                    userType.AddMemberName("InputRace4");
                    userType.AddMemberName("ChbKeepRace");
                    userType.AddMemberName("InputMatka");
                    userType.AddMemberName("InputDate");
                    userType.AddMemberName("InputDateText");
                    userType.AddMemberName("IsDatePickerOpen");
                    userType.AddMemberName("InputDatUhynu");
                    userType.AddMemberName("InputDatNarod");
                    userType.AddMemberName("InputTypeSelected");
                    userType.AddMemberName("PrintSelected");
                    userType.AddMemberName("InputBloodSelected");
                    userType.AddMemberName("InputBearingSelected");
                    userType.AddMemberName("InputState");
                    userType.AddMemberName("InputFarm");
                    userType.AddMemberName("InputFarmName");
                    userType.AddMemberName("InputExportFarm");
                    userType.AddMemberName("InputBrookerFarm");
                    userType.AddMemberName("InputOtec");
                    userType.AddMemberName("MessageTextVisible");
                    userType.AddMemberName("BtnSaveVisibility");
                    userType.AddMemberName("BtnSubmitVisibility");
                    userType.AddMemberName("BtnClearVisibility");
                    userType.AddMemberName("ReportDateVisibility");
                    userType.AddMemberName("InputsTypeVisibility");
                    userType.AddMemberName("InputsStateVisibility");
                    userType.AddMemberName("InputsFarmVisibility");
                    userType.AddMemberName("InputsBrookerFarmVisibility");
                    userType.AddMemberName("InputsOtecVisibility");
                    userType.AddMemberName("AnimalGridVisibility");
                    userType.AddMemberName("InputsGridVisibility");
                    userType.AddMemberName("InputsZameranieVisibility");
                    userType.AddMemberName("InputsMatkaVisibility");
                    userType.AddMemberName("InputsUhynVisibility");
                    userType.AddMemberName("InputsNarodVisibility");
                    userType.AddMemberName("InputsExportFarmVisibility");
                    userType.AddMemberName("MoveRangeVisibility");
                    userType.AddMemberName("PrintVisibility");
                    userType.AddMemberName("ImportExcelVisibility");
                    userType.AddMemberName("InputsTypeEnabled");
                    userType.AddMemberName("InputsRace2Enabled");
                    userType.AddMemberName("InputsRace3Enabled");
                    userType.AddMemberName("InputsRace4Enabled");
                    userType.AddMemberName("ContentEnabled");
                    userType.AddMemberName("MessageText");
                    // MessageBackround keeps this spelling; registered names are used exactly as
                    // written.
                    userType.AddMemberName("MessageBackround");
                    userType.AddMemberName("InputData");
                    userType.AddMemberName("InputTypeItems");
                    userType.AddMemberName("InputBloodItems");
                    userType.AddMemberName("InputBearingItems");
                    userType.AddMemberName("PrintItems");
                    userType.AddMemberName("InputStateSource");
                    userType.AddMemberName("InputFarmSource");
                    userType.AddMemberName("InputSelfOsNumberSource");
                    userType.AddMemberName("InputBrookerFarmSource");
                    // GoatRegister is the one name that differs from the matching position at slot
                    // 234, which registers SheepRegister instead.
                    userType.AddMemberName("GoatRegister");
                    userType.AddMemberName("SubmitButtonText");
                    userType.AddMemberName("LblReportDateText");
                    userType.AddMemberName("DownloadTemplateEnabled");
                    userType.AddMemberName("UploadTemplateEnabled");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Slots 141 and 142 are bare system types.
                case 141:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                case 142:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // Delegate chain. This event-handler stub names MulticastDelegate as base, slot
                // 144 names Delegate, and slot 145 ends at Object. Each link is resolved
                // separately by its name string.
                case 143:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.MulticastDelegate"));
                    userType.StaticInitializer = StaticInitializer_143_TypedEventHandler;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Middle link of the delegate chain; it has no members and is not a stub.
                case 144:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Delegate"));
                    userType.StaticInitializer = StaticInitializer_144_MulticastDelegate;
                    xamlType = userType;
                    break;

                case 145:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.StaticInitializer = StaticInitializer_145_Delegate;
                    xamlType = userType;
                    break;

                // Slot 146 is a bare system type.
                case 146:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // Object-based local stub with no Activator and no members.
                case 147:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.StaticInitializer = StaticInitializer_147_CRHZCreateReportData;
                    userType.SetIsReturnTypeStub();
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Observable collection of winreg.Model.Goats.GoatAnimal. Slot 149 is its
                // Collection-named base, and slot 150 is the item.
                case 148:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<winreg.Model.Goats.GoatAnimal>"));
                    userType.StaticInitializer = StaticInitializer_148_ObservableCollection;
                    userType.CollectionAdd = VectorAdd_148_ObservableCollection;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 149:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_149_Collection;
                    userType.StaticInitializer = StaticInitializer_149_Collection;
                    userType.CollectionAdd = VectorAdd_149_Collection;
                    xamlType = userType;
                    break;

                // Item type based on winreg.Model.Animal, the local type at 151, rather than on
                // Object. Its 26 names are only those added on top of that base; the base's 38 are
                // registered at 151.
                case 150:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("winreg.Model.Animal"));
                    userType.Activator = Activate_150_GoatAnimal;
                    userType.StaticInitializer = StaticInitializer_150_GoatAnimal;
                    userType.AddMemberName("id");
                    userType.AddMemberName("btnImage");
                    userType.AddMemberName("reportName");
                    userType.AddMemberName("IsCheckboxEnabled");
                    userType.AddMemberName("computerName");
                    userType.AddMemberName("udalost");
                    userType.AddMemberName("datumUdalosti");
                    userType.AddMemberName("brookerFarm");
                    userType.AddMemberName("exportStat");
                    userType.AddMemberName("moveFarm");
                    userType.AddMemberName("CrhzReportStatus");
                    userType.AddMemberName("plemeno1");
                    userType.AddMemberName("plemeno2");
                    userType.AddMemberName("plemeno3");
                    userType.AddMemberName("plemeno4");
                    userType.AddMemberName("krv");
                    userType.AddMemberName("transferFarm");
                    userType.AddMemberName("crhzreportid");
                    userType.AddMemberName("crhzreporttype");
                    userType.AddMemberName("cisloDopravcu");
                    userType.AddMemberName("nazovDopravcu");
                    userType.AddMemberName("znackaVozidla");
                    userType.AddMemberName("datumOdoslania");
                    userType.AddMemberName("crhzReportStatusText");
                    userType.AddMemberName("Typ");
                    userType.AddMemberName("zameranie");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Base animal model with 38 names. Slots 150 and 237 both name it as their base.
                case 151:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_151_Animal;
                    userType.StaticInitializer = StaticInitializer_151_Animal;
                    userType.AddMemberName("farmId");
                    userType.AddMemberName("animalCode");
                    userType.AddMemberName("bornDate");
                    userType.AddMemberName("species");
                    userType.AddMemberName("color");
                    userType.AddMemberName("villageName");
                    userType.AddMemberName("bornFarmName");
                    userType.AddMemberName("bornFarmCode");
                    userType.AddMemberName("ownerFiscalNumber");
                    userType.AddMemberName("ownerName");
                    userType.AddMemberName("ownerPhone");
                    userType.AddMemberName("bornVillageName");
                    userType.AddMemberName("motherCode");
                    userType.AddMemberName("motherSpecies");
                    userType.AddMemberName("motherColor");
                    userType.AddMemberName("fatherCode");
                    userType.AddMemberName("fatherSpecies");
                    userType.AddMemberName("fatherColor");
                    userType.AddMemberName("deadDate");
                    userType.AddMemberName("passDeadDate");
                    userType.AddMemberName("passDate");
                    userType.AddMemberName("earDate");
                    userType.AddMemberName("donorCode");
                    userType.AddMemberName("et");
                    userType.AddMemberName("farmCode");
                    userType.AddMemberName("farmName");
                    userType.AddMemberName("herdBook");
                    userType.AddMemberName("imported");
                    userType.AddMemberName("sex");
                    userType.AddMemberName("abortCount");
                    userType.AddMemberName("speciesCode");
                    userType.AddMemberName("speciesShortName");
                    userType.AddMemberName("speciesFullName");
                    userType.AddMemberName("plemSkladba");
                    userType.AddMemberName("dojnica");
                    userType.AddMemberName("dojciaca");
                    userType.AddMemberName("vekMesiace");
                    userType.AddMemberName("IsSelected");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Nullable DateOnly with boxed type System.DateOnly. DateOnly itself follows at
                // slot 153.
                case 152:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                    userType.SetBoxedType(GetXamlTypeByName("System.DateOnly"));
                    userType.BoxInstance = userType.BoxType<System.DateOnly>;
                    userType.StaticInitializer = StaticInitializer_152_Nullable;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // DateOnly as a plain ValueType-based entry with no members and no stub flag,
                // unlike the DateTime entry at 70, which lists 15 members.
                case 153:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                    userType.StaticInitializer = StaticInitializer_153_DateOnly;
                    xamlType = userType;
                    break;

                // Decimal gets only the stub flag. There is no string converter here, unlike slot
                // 23.
                case 154:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                    userType.StaticInitializer = StaticInitializer_154_Decimal;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Converter-named local type.
                case 155:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_155_TimeConverter;
                    userType.StaticInitializer = StaticInitializer_155_TimeConverter;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Slot 156 is a local page.
                case 156:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_156_CreateKyCRHZReport;
                    userType.StaticInitializer = StaticInitializer_156_CreateKyCRHZReport;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Radio-button group based on Control, with eight members and an Activator.
                case 157:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                    userType.Activator = Activate_157_RadioButtons;
                    userType.StaticInitializer = StaticInitializer_157_RadioButtons;
                    // SetContentPropertyName gives the Items member by its type-qualified name, so
                    // child elements written directly inside this control populate Items. Items is
                    // also in the member list that follows.
                    userType.SetContentPropertyName("Microsoft.UI.Xaml.Controls.RadioButtons.Items");
                    userType.AddMemberName("Items");
                    userType.AddMemberName("SelectedIndex");
                    userType.AddMemberName("MaxColumns");
                    userType.AddMemberName("Header");
                    userType.AddMemberName("HeaderTemplate");
                    userType.AddMemberName("ItemTemplate");
                    userType.AddMemberName("ItemsSource");
                    userType.AddMemberName("SelectedItem");
                    xamlType = userType;
                    break;

                // Null base, like slot 35, but with CollectionAdd, so items can be appended
                // through VectorAdd_158.
                case 158:
                    userType = new XamlUserType(this, typeName, type, null);
                    userType.StaticInitializer = StaticInitializer_158_IList;
                    userType.CollectionAdd = VectorAdd_158_IList;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Page with a ViewModel member. It is paired with the stub view model at slot 160.
                case 159:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_159_CRHZPohyby;
                    userType.StaticInitializer = StaticInitializer_159_CRHZPohyby;
                    userType.AddMemberName("ViewModel");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // A separate slot from 122, even though both initializer names end in
                // IndRegisterViewModel. This one has no Activator and no members and is a local
                // stub.
                case 160:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    userType.StaticInitializer = StaticInitializer_160_IndRegisterViewModel;
                    userType.SetIsReturnTypeStub();
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Forty-four names, identical in content and order to slot 241's list. They cover
                // counts, paging commands, filters and selection state.
                case 161:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    userType.Activator = Activate_161_GoatAnimalViewModel;
                    userType.StaticInitializer = StaticInitializer_161_GoatAnimalViewModel;
                    userType.AddMemberName("InventorySource");
                    userType.AddMemberName("LblCountAll");
                    userType.AddMemberName("LblCountFiltered");
                    userType.AddMemberName("LblCountSprac");
                    userType.AddMemberName("LblCountNotSent");
                    userType.AddMemberName("LblCountSent");
                    userType.AddMemberName("LblCountError");
                    userType.AddMemberName("LblCountSelected");
                    userType.AddMemberName("Animals");
                    userType.AddMemberName("CalculatedDatesList");
                    userType.AddMemberName("NaplnPrvuStranu");
                    userType.AddMemberName("PredoslaStrana");
                    userType.AddMemberName("DalsiaStrana");
                    userType.AddMemberName("PoslednaStrana");
                    userType.AddMemberName("RegCisloChanged");
                    userType.AddMemberName("RefreshCommand");
                    userType.AddMemberName("CheckboxCommandx");
                    userType.AddMemberName("ObnovStranu");
                    userType.AddMemberName("Filtruj");
                    userType.AddMemberName("PageNumber");
                    userType.AddMemberName("TotalAnimals");
                    userType.AddMemberName("TotalOstatne");
                    userType.AddMemberName("TotalPrasnice");
                    userType.AddMemberName("FilteredAnimals");
                    userType.AddMemberName("IsMainChecked");
                    userType.AddMemberName("PageCount");
                    userType.AddMemberName("PageSize");
                    userType.AddMemberName("BtnMoveVisibility");
                    userType.AddMemberName("StavyHlasenia");
                    userType.AddMemberName("StavHlasenia");
                    userType.AddMemberName("Pohlavie");
                    userType.AddMemberName("Udalosti");
                    userType.AddMemberName("Udalost");
                    userType.AddMemberName("SortBy");
                    userType.AddMemberName("animals");
                    userType.AddMemberName("RegCislo");
                    userType.AddMemberName("Filter");
                    userType.AddMemberName("DatumOd");
                    userType.AddMemberName("DatumDo");
                    userType.AddMemberName("PageSizes");
                    userType.AddMemberName("Stavy");
                    userType.AddMemberName("Pohlavia");
                    userType.AddMemberName("SelectedGridVisibility");
                    userType.AddMemberName("CheckedItemsList");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Slot 162 is a bare system type.
                case 162:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // Observable collection of winreg.ViewModel.GoatAnimalViewModel. Slot 164 is its
                // Collection-named base, and slot 165 is a list stub.
                case 163:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<winreg.ViewModel.GoatAnimalViewModel>"));
                    userType.StaticInitializer = StaticInitializer_163_ObservableCollection;
                    userType.CollectionAdd = VectorAdd_163_ObservableCollection;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 164:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_164_Collection;
                    userType.StaticInitializer = StaticInitializer_164_Collection;
                    userType.CollectionAdd = VectorAdd_164_Collection;
                    xamlType = userType;
                    break;

                case 165:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.StaticInitializer = StaticInitializer_165_List;
                    userType.CollectionAdd = VectorAdd_165_List;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Slots 166, 167 and 168 are Converter-named local types with base Object.
                case 166:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_166_GenderToColorConverter;
                    userType.StaticInitializer = StaticInitializer_166_GenderToColorConverter;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 167:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_167_MaleSymbolConverter;
                    userType.StaticInitializer = StaticInitializer_167_MaleSymbolConverter;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 168:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_168_FemaleSymbolConverter;
                    userType.StaticInitializer = StaticInitializer_168_FemaleSymbolConverter;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Page with a single member, AnimalsView. An AdvancedCollectionView stub is
                // registered right after it, at 170.
                case 169:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_169_FarmGoatsPage;
                    userType.StaticInitializer = StaticInitializer_169_FarmGoatsPage;
                    userType.AddMemberName("AnimalsView");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Base Object and no Activator, but with CollectionAdd through VectorAdd_170.
                case 170:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.StaticInitializer = StaticInitializer_170_AdvancedCollectionView;
                    userType.CollectionAdd = VectorAdd_170_AdvancedCollectionView;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Twenty-six names. Pohlavie and Pohlavia, and Dojciaca and Dojciace, are each
                // registered as two distinct names.
                case 171:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    userType.Activator = Activate_171_AnimalViewModel;
                    userType.StaticInitializer = StaticInitializer_171_AnimalViewModel;
                    userType.AddMemberName("Animals");
                    userType.AddMemberName("CalculatedDatesList");
                    userType.AddMemberName("NaplnPrvuStranu");
                    userType.AddMemberName("PredoslaStrana");
                    userType.AddMemberName("DalsiaStrana");
                    userType.AddMemberName("PoslednaStrana");
                    userType.AddMemberName("NaplnMoveNames");
                    userType.AddMemberName("UsneCisloChanged");
                    userType.AddMemberName("RefreshCommand");
                    userType.AddMemberName("PageNumber");
                    userType.AddMemberName("PageCount");
                    userType.AddMemberName("PocetZvierat");
                    userType.AddMemberName("PocetSamic");
                    userType.AddMemberName("PocetSamcov");
                    userType.AddMemberName("PageSize");
                    userType.AddMemberName("VekOd");
                    userType.AddMemberName("VekDo");
                    userType.AddMemberName("SortBy");
                    userType.AddMemberName("animals");
                    userType.AddMemberName("CalculatedDate");
                    userType.AddMemberName("UsneCislo");
                    userType.AddMemberName("Pohlavie");
                    userType.AddMemberName("Dojciaca");
                    userType.AddMemberName("Pohlavia");
                    userType.AddMemberName("Dojciace");
                    userType.AddMemberName("PageSizes");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Observable collection of winreg.Model.Animal, followed by its Collection-named
                // base at 173.
                case 172:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<winreg.Model.Animal>"));
                    userType.StaticInitializer = StaticInitializer_172_ObservableCollection;
                    userType.CollectionAdd = VectorAdd_172_ObservableCollection;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 173:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_173_Collection;
                    userType.StaticInitializer = StaticInitializer_173_Collection;
                    userType.CollectionAdd = VectorAdd_173_Collection;
                    xamlType = userType;
                    break;

                // Observable collection of winreg.ViewModel.AnimalViewModel, followed by its
                // Collection-named base at 175.
                case 174:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<winreg.ViewModel.AnimalViewModel>"));
                    userType.StaticInitializer = StaticInitializer_174_ObservableCollection;
                    userType.CollectionAdd = VectorAdd_174_ObservableCollection;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 175:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_175_Collection;
                    userType.StaticInitializer = StaticInitializer_175_Collection;
                    userType.CollectionAdd = VectorAdd_175_Collection;
                    xamlType = userType;
                    break;

                // First of three slots whose helper names end in ZoznamZvierat: 176, 246 and 251.
                case 176:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_176_ZoznamZvierat;
                    userType.StaticInitializer = StaticInitializer_176_ZoznamZvierat;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Slot 177 is a local page.
                case 177:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_177_Login;
                    userType.StaticInitializer = StaticInitializer_177_Login;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Brush based on XamlCompositionBrushBase, with five members. A TimeSpan stub is
                // registered at 180.
                case 178:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Media.XamlCompositionBrushBase"));
                    userType.Activator = Activate_178_AcrylicBrush;
                    userType.StaticInitializer = StaticInitializer_178_AcrylicBrush;
                    userType.AddMemberName("TintOpacity");
                    userType.AddMemberName("TintColor");
                    userType.AddMemberName("AlwaysUseFallback");
                    userType.AddMemberName("TintLuminosityOpacity");
                    userType.AddMemberName("TintTransitionDuration");
                    xamlType = userType;
                    break;

                // Slot 179 is a bare system type.
                case 179:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // TimeSpan is a struct, described as a ValueType-based stub.
                case 180:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                    userType.StaticInitializer = StaticInitializer_180_TimeSpan;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Navigation control with 37 members. The enum slots 182, 185, 188, 189, 190 and
                // 191 and the template-settings stub at 192 share names with its members.
                case 181:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentControl"));
                    userType.Activator = Activate_181_NavigationView;
                    userType.StaticInitializer = StaticInitializer_181_NavigationView;
                    userType.AddMemberName("IsSettingsVisible");
                    userType.AddMemberName("IsBackButtonVisible");
                    userType.AddMemberName("MenuItems");
                    userType.AddMemberName("FooterMenuItems");
                    userType.AddMemberName("AlwaysShowHeader");
                    userType.AddMemberName("AutoSuggestBox");
                    userType.AddMemberName("CompactModeThresholdWidth");
                    userType.AddMemberName("CompactPaneLength");
                    userType.AddMemberName("ContentOverlay");
                    userType.AddMemberName("DisplayMode");
                    userType.AddMemberName("ExpandedModeThresholdWidth");
                    userType.AddMemberName("FooterMenuItemsSource");
                    userType.AddMemberName("Header");
                    userType.AddMemberName("HeaderTemplate");
                    userType.AddMemberName("IsBackEnabled");
                    userType.AddMemberName("IsPaneOpen");
                    userType.AddMemberName("IsPaneToggleButtonVisible");
                    userType.AddMemberName("IsPaneVisible");
                    userType.AddMemberName("IsTitleBarAutoPaddingEnabled");
                    userType.AddMemberName("MenuItemContainerStyle");
                    userType.AddMemberName("MenuItemContainerStyleSelector");
                    userType.AddMemberName("MenuItemTemplate");
                    userType.AddMemberName("MenuItemTemplateSelector");
                    userType.AddMemberName("MenuItemsSource");
                    userType.AddMemberName("OpenPaneLength");
                    userType.AddMemberName("OverflowLabelMode");
                    userType.AddMemberName("PaneCustomContent");
                    userType.AddMemberName("PaneDisplayMode");
                    userType.AddMemberName("PaneFooter");
                    userType.AddMemberName("PaneHeader");
                    userType.AddMemberName("PaneTitle");
                    userType.AddMemberName("PaneToggleButtonStyle");
                    userType.AddMemberName("SelectedItem");
                    userType.AddMemberName("SelectionFollowsFocus");
                    userType.AddMemberName("SettingsItem");
                    userType.AddMemberName("ShoulderNavigationEnabled");
                    userType.AddMemberName("TemplateSettings");
                    xamlType = userType;
                    break;

                // Three values, registered from the Microsoft.UI.Xaml.Controls enum with the
                // global:: prefix.
                case 182:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.StaticInitializer = StaticInitializer_182_NavigationViewBackButtonVisible;
                    userType.AddEnumValue("Collapsed", (global::Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible.Collapsed));
                    userType.AddEnumValue("Visible", (global::Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible.Visible));
                    userType.AddEnumValue("Auto", (global::Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible.Auto));
                    xamlType = userType;
                    break;

                // Slots 183 and 184 are bare system types.
                case 183:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                case 184:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // Minimal, Compact and Expanded.
                case 185:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.StaticInitializer = StaticInitializer_185_NavigationViewDisplayMode;
                    userType.AddEnumValue("Minimal", (global::Microsoft.UI.Xaml.Controls.NavigationViewDisplayMode.Minimal));
                    userType.AddEnumValue("Compact", (global::Microsoft.UI.Xaml.Controls.NavigationViewDisplayMode.Compact));
                    userType.AddEnumValue("Expanded", (global::Microsoft.UI.Xaml.Controls.NavigationViewDisplayMode.Expanded));
                    xamlType = userType;
                    break;

                // Slots 186 and 187 are bare system types.
                case 186:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                case 187:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // Two overflow label values.
                case 188:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.StaticInitializer = StaticInitializer_188_NavigationViewOverflowLabelMode;
                    userType.AddEnumValue("MoreLabel", (global::Microsoft.UI.Xaml.Controls.NavigationViewOverflowLabelMode.MoreLabel));
                    userType.AddEnumValue("NoLabel", (global::Microsoft.UI.Xaml.Controls.NavigationViewOverflowLabelMode.NoLabel));
                    xamlType = userType;
                    break;

                // Five pane display modes. LeftCompact and LeftMinimal are names of their own, not
                // Left combined with another value.
                case 189:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.StaticInitializer = StaticInitializer_189_NavigationViewPaneDisplayMode;
                    userType.AddEnumValue("Auto", (global::Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode.Auto));
                    userType.AddEnumValue("Left", (global::Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode.Left));
                    userType.AddEnumValue("Top", (global::Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode.Top));
                    userType.AddEnumValue("LeftCompact", (global::Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode.LeftCompact));
                    userType.AddEnumValue("LeftMinimal", (global::Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode.LeftMinimal));
                    xamlType = userType;
                    break;

                // Two values for selection following focus.
                case 190:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.StaticInitializer = StaticInitializer_190_NavigationViewSelectionFollowsFocus;
                    userType.AddEnumValue("Disabled", (global::Microsoft.UI.Xaml.Controls.NavigationViewSelectionFollowsFocus.Disabled));
                    userType.AddEnumValue("Enabled", (global::Microsoft.UI.Xaml.Controls.NavigationViewSelectionFollowsFocus.Enabled));
                    xamlType = userType;
                    break;

                // Three values, in the order WhenSelectionFollowsFocus, Always, Never.
                case 191:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.StaticInitializer = StaticInitializer_191_NavigationViewShoulderNavigationEnabled;
                    userType.AddEnumValue("WhenSelectionFollowsFocus", (global::Microsoft.UI.Xaml.Controls.NavigationViewShoulderNavigationEnabled.WhenSelectionFollowsFocus));
                    userType.AddEnumValue("Always", (global::Microsoft.UI.Xaml.Controls.NavigationViewShoulderNavigationEnabled.Always));
                    userType.AddEnumValue("Never", (global::Microsoft.UI.Xaml.Controls.NavigationViewShoulderNavigationEnabled.Never));
                    xamlType = userType;
                    break;

                // Template-settings stub based on DependencyObject.
                case 192:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                    userType.StaticInitializer = StaticInitializer_192_NavigationViewTemplateSettings;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // UserControl with IsActive and Text, flagged local.
                case 193:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userType.Activator = Activate_193_CustomProgressRing;
                    userType.StaticInitializer = StaticInitializer_193_CustomProgressRing;
                    userType.AddMemberName("IsActive");
                    userType.AddMemberName("Text");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Menu item based on NavigationViewItemBase at 195, with nine members here and
                // IsSelected from that base. Its InfoBadge member shares its name with the
                // Control-based stub at 196.
                case 194:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationViewItemBase"));
                    userType.Activator = Activate_194_NavigationViewItem;
                    userType.StaticInitializer = StaticInitializer_194_NavigationViewItem;
                    userType.AddMemberName("SelectsOnInvoked");
                    userType.AddMemberName("MenuItems");
                    userType.AddMemberName("Icon");
                    userType.AddMemberName("CompactPaneLength");
                    userType.AddMemberName("HasUnrealizedChildren");
                    userType.AddMemberName("InfoBadge");
                    userType.AddMemberName("IsChildSelected");
                    userType.AddMemberName("IsExpanded");
                    userType.AddMemberName("MenuItemsSource");
                    xamlType = userType;
                    break;

                // Base for the menu item, with one member and no Activator.
                case 195:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentControl"));
                    userType.StaticInitializer = StaticInitializer_195_NavigationViewItemBase;
                    userType.AddMemberName("IsSelected");
                    xamlType = userType;
                    break;

                // Control-based stub with no members.
                case 196:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                    userType.StaticInitializer = StaticInitializer_196_InfoBadge;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Despite Window in its helper names, ManWindow is based on Page here, unlike the
                // Window-based slots 4 and 250.
                case 197:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_197_ManWindow;
                    userType.StaticInitializer = StaticInitializer_197_ManWindow;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Slots 198 and 199 are local pages.
                case 198:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_198_OtherAnimalPage;
                    userType.StaticInitializer = StaticInitializer_198_OtherAnimalPage;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 199:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_199_OtherFarmsPage;
                    userType.StaticInitializer = StaticInitializer_199_OtherFarmsPage;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Twenty names, with DeleteReport and BtnDeleteVisibility alongside the usual
                // paging set. Slot 201 is an observable collection of ViewFarmerXmlReportDetail.
                case 200:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    userType.Activator = Activate_200_ReportOsViewModel;
                    userType.StaticInitializer = StaticInitializer_200_ReportOsViewModel;
                    userType.AddMemberName("NaplnPrvuStranu");
                    userType.AddMemberName("PredoslaStrana");
                    userType.AddMemberName("DalsiaStrana");
                    userType.AddMemberName("PoslednaStrana");
                    userType.AddMemberName("RegCisloChanged");
                    userType.AddMemberName("RefreshCommand");
                    userType.AddMemberName("CheckboxCommandx");
                    userType.AddMemberName("ObnovStranu");
                    userType.AddMemberName("DeleteReport");
                    userType.AddMemberName("BtnDeleteVisibility");
                    userType.AddMemberName("PageNumber");
                    userType.AddMemberName("StavHlasenia");
                    userType.AddMemberName("DatumOd");
                    userType.AddMemberName("DatumDo");
                    userType.AddMemberName("KodHlasenia");
                    userType.AddMemberName("PageCount");
                    userType.AddMemberName("PageSize");
                    userType.AddMemberName("Reports");
                    userType.AddMemberName("BtnMoveVisibility");
                    userType.AddMemberName("PageSizes");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Observable collection stub, followed by its Collection-named base at 202 and the
                // item type at 203.
                case 201:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<winreg.Helpers.ApiModel.ViewFarmerXmlReportDetail>"));
                    userType.StaticInitializer = StaticInitializer_201_ObservableCollection;
                    userType.CollectionAdd = VectorAdd_201_ObservableCollection;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 202:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_202_Collection;
                    userType.StaticInitializer = StaticInitializer_202_Collection;
                    userType.CollectionAdd = VectorAdd_202_Collection;
                    xamlType = userType;
                    break;

                // Twenty-two names. reportDateFormated and formatedReportDate are two distinct
                // registered names.
                case 203:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_203_ViewFarmerXmlReportDetail;
                    userType.StaticInitializer = StaticInitializer_203_ViewFarmerXmlReportDetail;
                    userType.AddMemberName("id");
                    userType.AddMemberName("reportCode");
                    userType.AddMemberName("farmName");
                    userType.AddMemberName("reportDateFormated");
                    userType.AddMemberName("reportDate");
                    userType.AddMemberName("formatedReportDate");
                    userType.AddMemberName("reportState");
                    userType.AddMemberName("statusName");
                    userType.AddMemberName("speciesShortName");
                    userType.AddMemberName("nrOfRows");
                    userType.AddMemberName("reportType");
                    userType.AddMemberName("hasError");
                    userType.AddMemberName("enablecreate");
                    userType.AddMemberName("enablerevert");
                    userType.AddMemberName("enableReportToRegister");
                    userType.AddMemberName("buttonEnabled");
                    userType.AddMemberName("IsChecked");
                    userType.AddMemberName("farmToName");
                    userType.AddMemberName("farmCode");
                    userType.AddMemberName("farmToCode");
                    userType.AddMemberName("deletion");
                    userType.AddMemberName("datumUhynu");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Slot 204 is a bare system type.
                case 204:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // Another CEHZReport-suffixed page, distinct from slots 58, 138 and 232.
                case 205:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_205_CEHZReport;
                    userType.StaticInitializer = StaticInitializer_205_CEHZReport;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Fifty-eight names for the pig report-entry view model. It has ten command and
                // handler names, fewer than the 17 at slots 140 and 234, and its register member
                // is PigRegister.
                case 206:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    userType.Activator = Activate_206_CreatePigCRHZViewModel;
                    userType.StaticInitializer = StaticInitializer_206_CreatePigCRHZViewModel;
                    userType.AddMemberName("GoBackCmd");
                    userType.AddMemberName("CloseMessageCmd");
                    userType.AddMemberName("SaveCmd");
                    userType.AddMemberName("SubmitCmd");
                    userType.AddMemberName("ClearCmd");
                    userType.AddMemberName("FindFarmCmd");
                    userType.AddMemberName("GridDoubleTappedHandler");
                    userType.AddMemberName("KeyHandler");
                    userType.AddMemberName("LostFocus");
                    userType.AddMemberName("AutoSuggestBoxChanged");
                    userType.AddMemberName("InputDateForeground");
                    userType.AddMemberName("InputTypeForeground");
                    userType.AddMemberName("InputCategoryForeground");
                    userType.AddMemberName("InputCountForeground");
                    userType.AddMemberName("InputStateForeground");
                    userType.AddMemberName("InputFarmForeground");
                    userType.AddMemberName("InputBrookerFarmForeground");
                    userType.AddMemberName("InputOsNumberForeground");
                    userType.AddMemberName("InputSelfOsNumberForeground");
                    userType.AddMemberName("InputDate");
                    userType.AddMemberName("InputTypeSelected");
                    userType.AddMemberName("InputCategory");
                    userType.AddMemberName("InputCategoryIndex");
                    userType.AddMemberName("InputCount");
                    userType.AddMemberName("InputState");
                    userType.AddMemberName("InputFarm");
                    userType.AddMemberName("SelectedFarmName");
                    userType.AddMemberName("InputOsNumber");
                    userType.AddMemberName("InputSelfOsNumber");
                    userType.AddMemberName("InputBrookerFarm");
                    userType.AddMemberName("MessageTextVisible");
                    userType.AddMemberName("BtnSaveVisibility");
                    userType.AddMemberName("BtnSubmitVisibility");
                    userType.AddMemberName("BtnClearVisibility");
                    userType.AddMemberName("ReportDateVisibility");
                    userType.AddMemberName("InputsTypeVisibility");
                    userType.AddMemberName("InputsCategoryVisibility");
                    userType.AddMemberName("InputsCountVisibility");
                    userType.AddMemberName("InputsStateVisibility");
                    userType.AddMemberName("InputsFarmVisibility");
                    userType.AddMemberName("InputsOsNumberVisibility");
                    userType.AddMemberName("InputsSelfOsNumberVisibility");
                    userType.AddMemberName("InputsBrookerFarmVisibility");
                    userType.AddMemberName("InputsTypeEnabled");
                    userType.AddMemberName("InputCategoryEnabled");
                    userType.AddMemberName("InputOsNumberEnabled");
                    userType.AddMemberName("ContentEnabled");
                    userType.AddMemberName("MessageText");
                    userType.AddMemberName("MessageBackround");
                    userType.AddMemberName("InputData");
                    userType.AddMemberName("InputTypeItems");
                    userType.AddMemberName("InputCategorySource");
                    userType.AddMemberName("InputStateSource");
                    userType.AddMemberName("InputFarmSource");
                    userType.AddMemberName("InputSelfOsNumberSource");
                    userType.AddMemberName("InputBrookerFarmSource");
                    userType.AddMemberName("PigRegister");
                    userType.AddMemberName("SubmitButtonText");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Observable collection of winreg.ViewModel.PigRegisterDetail. Slot 208 is its
                // Collection-named base, and slot 209 is the item.
                case 207:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<winreg.ViewModel.PigRegisterDetail>"));
                    userType.StaticInitializer = StaticInitializer_207_ObservableCollection;
                    userType.CollectionAdd = VectorAdd_207_ObservableCollection;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 208:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_208_Collection;
                    userType.StaticInitializer = StaticInitializer_208_Collection;
                    userType.CollectionAdd = VectorAdd_208_Collection;
                    xamlType = userType;
                    break;

                // Thirty-one names. errText and errorText are separate registrations, as are
                // isChecked and IsCheckedBoxEnabled.
                case 209:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_209_PigRegisterDetail;
                    userType.StaticInitializer = StaticInitializer_209_PigRegisterDetail;
                    userType.AddMemberName("registerPage");
                    userType.AddMemberName("registerRow");
                    userType.AddMemberName("eventDate");
                    userType.AddMemberName("executionDate");
                    userType.AddMemberName("regNr");
                    userType.AddMemberName("nrAnimals");
                    userType.AddMemberName("finalNrAnimals");
                    userType.AddMemberName("regNrMoveFarm");
                    userType.AddMemberName("krajina");
                    userType.AddMemberName("regNrBrooker");
                    userType.AddMemberName("moveCode");
                    userType.AddMemberName("farmCode");
                    userType.AddMemberName("animalCategory");
                    userType.AddMemberName("reportState");
                    userType.AddMemberName("crhzreportid");
                    userType.AddMemberName("crhzreporttype");
                    userType.AddMemberName("operationName");
                    userType.AddMemberName("isChecked");
                    userType.AddMemberName("IsCheckedBoxEnabled");
                    userType.AddMemberName("StatusName");
                    userType.AddMemberName("errText");
                    userType.AddMemberName("IsDetailSelected");
                    userType.AddMemberName("localoperationCode");
                    userType.AddMemberName("odsunPrisun");
                    userType.AddMemberName("fromAnimalCategory");
                    userType.AddMemberName("reportPageRow");
                    userType.AddMemberName("errorText");
                    userType.AddMemberName("typPohybu");
                    userType.AddMemberName("computerName");
                    userType.AddMemberName("reportCode");
                    userType.AddMemberName("statusCode");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Slots 210, 211 and 212 are Converter-named local types.
                case 210:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_210_DateFormatConverterDots;
                    userType.StaticInitializer = StaticInitializer_210_DateFormatConverterDots;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 211:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_211_PigsCategoriesConverter;
                    userType.StaticInitializer = StaticInitializer_211_PigsCategoriesConverter;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 212:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_212_PigRegisterStatusConverter;
                    userType.StaticInitializer = StaticInitializer_212_PigRegisterStatusConverter;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Slot 213 is a local page.
                case 213:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_213_CreatePigCRHZReport;
                    userType.StaticInitializer = StaticInitializer_213_CreatePigCRHZReport;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Thirty-three names. FilteredOstatne and FilteredPrasnice appear here but not in
                // the goat and sheep lists at 161 and 241.
                case 214:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    userType.Activator = Activate_214_PigAnimalViewModel;
                    userType.StaticInitializer = StaticInitializer_214_PigAnimalViewModel;
                    userType.AddMemberName("InventorySource");
                    userType.AddMemberName("Animals");
                    userType.AddMemberName("CalculatedDatesList");
                    userType.AddMemberName("NaplnPrvuStranu");
                    userType.AddMemberName("PredoslaStrana");
                    userType.AddMemberName("DalsiaStrana");
                    userType.AddMemberName("PoslednaStrana");
                    userType.AddMemberName("RegCisloChanged");
                    userType.AddMemberName("RefreshCommand");
                    userType.AddMemberName("CheckboxCommandx");
                    userType.AddMemberName("ObnovStranu");
                    userType.AddMemberName("PageNumber");
                    userType.AddMemberName("TotalAnimals");
                    userType.AddMemberName("TotalOstatne");
                    userType.AddMemberName("TotalPrasnice");
                    userType.AddMemberName("FilteredAnimals");
                    userType.AddMemberName("FilteredOstatne");
                    userType.AddMemberName("FilteredPrasnice");
                    userType.AddMemberName("IsMainChecked");
                    userType.AddMemberName("PageCount");
                    userType.AddMemberName("PageSize");
                    userType.AddMemberName("BtnMoveVisibility");
                    userType.AddMemberName("StavyHlasenia");
                    userType.AddMemberName("StavHlasenia");
                    userType.AddMemberName("Udalosti");
                    userType.AddMemberName("Udalost");
                    userType.AddMemberName("SortBy");
                    userType.AddMemberName("animals");
                    userType.AddMemberName("RegCislo");
                    userType.AddMemberName("DatumOd");
                    userType.AddMemberName("DatumDo");
                    userType.AddMemberName("PageSizes");
                    userType.AddMemberName("CheckedItemsList");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Observable collection of winreg.Model.PigAnimal, followed by its
                // Collection-named base at 216.
                case 215:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<winreg.Model.PigAnimal>"));
                    userType.StaticInitializer = StaticInitializer_215_ObservableCollection;
                    userType.CollectionAdd = VectorAdd_215_ObservableCollection;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 216:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_216_Collection;
                    userType.StaticInitializer = StaticInitializer_216_Collection;
                    userType.CollectionAdd = VectorAdd_216_Collection;
                    xamlType = userType;
                    break;

                // Fifteen names for the pig item. Slot 227 names this type as its base.
                case 217:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_217_PigAnimal;
                    userType.StaticInitializer = StaticInitializer_217_PigAnimal;
                    userType.AddMemberName("farmCode");
                    userType.AddMemberName("regNr");
                    userType.AddMemberName("animalCategory");
                    userType.AddMemberName("sumOfAnimals");
                    userType.AddMemberName("sumOfPrisuny");
                    userType.AddMemberName("sumOfOdsuny");
                    userType.AddMemberName("sumOfAnimalsNesparovanePrisun");
                    userType.AddMemberName("sumOfAnimalsNesparovaneOdsun");
                    userType.AddMemberName("rozdiel");
                    userType.AddMemberName("sumOfAnimalsNesparovane");
                    userType.AddMemberName("farmName");
                    userType.AddMemberName("IsSelected");
                    userType.AddMemberName("btnImage");
                    userType.AddMemberName("IsCheckboxEnabled");
                    userType.AddMemberName("clickedTag");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Observable collection of winreg.ViewModel.PigAnimalViewModel. Slot 219 is its
                // Collection-named base, and slot 220 is a list stub.
                case 218:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<winreg.ViewModel.PigAnimalViewModel>"));
                    userType.StaticInitializer = StaticInitializer_218_ObservableCollection;
                    userType.CollectionAdd = VectorAdd_218_ObservableCollection;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 219:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_219_Collection;
                    userType.StaticInitializer = StaticInitializer_219_Collection;
                    userType.CollectionAdd = VectorAdd_219_Collection;
                    xamlType = userType;
                    break;

                case 220:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.StaticInitializer = StaticInitializer_220_List;
                    userType.CollectionAdd = VectorAdd_220_List;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Slot 221 is a local page.
                case 221:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_221_FarmPigsPage;
                    userType.StaticInitializer = StaticInitializer_221_FarmPigsPage;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Page whose single member, ViewModel, is paired with the stub view model at 223.
                case 222:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_222_FarmPigsPageDifferences;
                    userType.StaticInitializer = StaticInitializer_222_FarmPigsPageDifferences;
                    userType.AddMemberName("ViewModel");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Local ObservableObject-based stub with no Activator and no members.
                case 223:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    userType.StaticInitializer = StaticInitializer_223_FarmPigsPageDifferencesViewModel;
                    userType.SetIsReturnTypeStub();
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Twenty-two names. TypyPohybov, TypPohybu, IdentCisloOs and KategOs are filter
                // names that slot 200 does not have.
                case 224:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    userType.Activator = Activate_224_RegisterOsViewModel;
                    userType.StaticInitializer = StaticInitializer_224_RegisterOsViewModel;
                    userType.AddMemberName("NaplnPrvuStranu");
                    userType.AddMemberName("PredoslaStrana");
                    userType.AddMemberName("DalsiaStrana");
                    userType.AddMemberName("PoslednaStrana");
                    userType.AddMemberName("RegCisloChanged");
                    userType.AddMemberName("RefreshCommand");
                    userType.AddMemberName("CheckboxCommandx");
                    userType.AddMemberName("ObnovStranu");
                    userType.AddMemberName("StatusFilterItems");
                    userType.AddMemberName("StatusFilter");
                    userType.AddMemberName("PageNumber");
                    userType.AddMemberName("DatumOd");
                    userType.AddMemberName("DatumDo");
                    userType.AddMemberName("KodHlasenia");
                    userType.AddMemberName("PageCount");
                    userType.AddMemberName("PageSize");
                    userType.AddMemberName("Reports");
                    userType.AddMemberName("TypyPohybov");
                    userType.AddMemberName("TypPohybu");
                    userType.AddMemberName("IdentCisloOs");
                    userType.AddMemberName("KategOs");
                    userType.AddMemberName("PageSizes");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Observable collection of winreg.Model.PigRegister, followed by its
                // Collection-named base at 226.
                case 225:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<winreg.Model.PigRegister>"));
                    userType.StaticInitializer = StaticInitializer_225_ObservableCollection;
                    userType.CollectionAdd = VectorAdd_225_ObservableCollection;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 226:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_226_Collection;
                    userType.StaticInitializer = StaticInitializer_226_Collection;
                    userType.CollectionAdd = VectorAdd_226_Collection;
                    xamlType = userType;
                    break;

                // Register row based on winreg.Model.PigAnimal, slot 217, adding 14 names.
                // eventDate and executionDate also appear at slot 209, whose base is Object.
                case 227:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("winreg.Model.PigAnimal"));
                    userType.Activator = Activate_227_PigRegister;
                    userType.StaticInitializer = StaticInitializer_227_PigRegister;
                    userType.AddMemberName("registerPage");
                    userType.AddMemberName("registerRow");
                    userType.AddMemberName("nrAnimals");
                    userType.AddMemberName("finalNrAnimals");
                    userType.AddMemberName("regNrMoveFarm");
                    userType.AddMemberName("krajina");
                    userType.AddMemberName("eventDate");
                    userType.AddMemberName("regNrBrooker");
                    userType.AddMemberName("executionDate");
                    userType.AddMemberName("moveCode");
                    userType.AddMemberName("typPohybu");
                    userType.AddMemberName("operationName");
                    userType.AddMemberName("reportCode");
                    userType.AddMemberName("statusName");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Slots 228 to 231 are local pages. Slots 228 and 231 both have helper names
                // ending in Register.
                case 228:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_228_Register;
                    userType.StaticInitializer = StaticInitializer_228_Register;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 229:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_229_PIN;
                    userType.StaticInitializer = StaticInitializer_229_PIN;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 230:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_230_Pohyby;
                    userType.StaticInitializer = StaticInitializer_230_Pohyby;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 231:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_231_Register;
                    userType.StaticInitializer = StaticInitializer_231_Register;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Page with a single ViewModel member, paired with the stub at 233.
                case 232:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_232_CEHZReport;
                    userType.StaticInitializer = StaticInitializer_232_CEHZReport;
                    userType.AddMemberName("ViewModel");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Another local stub view model, with the same shape as 139 and 223.
                case 233:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    userType.StaticInitializer = StaticInitializer_233_ReportOvViewModel;
                    userType.SetIsReturnTypeStub();
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // One hundred names, the longest list in this switch. They are the 99 names of
                // slot 140, with SheepRegister in place of GoatRegister and one name added after
                // ImportExcelVisibility.
                case 234:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    userType.Activator = Activate_234_CreateOvCRHZViewModel;
                    userType.StaticInitializer = StaticInitializer_234_CreateOvCRHZViewModel;
                    userType.AddMemberName("GoBackCmd");
                    userType.AddMemberName("CloseMessageCmd");
                    userType.AddMemberName("SaveCmd");
                    userType.AddMemberName("SubmitCmd");
                    userType.AddMemberName("ClearCmd");
                    userType.AddMemberName("FindFarmCmd");
                    userType.AddMemberName("DownloadTemplateCmd");
                    userType.AddMemberName("UploadTemplateCmd");
                    userType.AddMemberName("OpenCalendarCmd");
                    userType.AddMemberName("GridDoubleTappedHandler");
                    userType.AddMemberName("KeyHandler");
                    userType.AddMemberName("AutoSuggestBoxChanged");
                    userType.AddMemberName("RaceChanged");
                    userType.AddMemberName("RaceKeyDown");
                    userType.AddMemberName("CalendarKeyDown");
                    userType.AddMemberName("LostFocus");
                    userType.AddMemberName("GotFocus");
                    userType.AddMemberName("InputDateForeground");
                    userType.AddMemberName("InputDateUhynForeground");
                    userType.AddMemberName("InputDatNarodForeground");
                    userType.AddMemberName("InputTypeForeground");
                    userType.AddMemberName("InputCategoryForeground");
                    userType.AddMemberName("InputCountForeground");
                    userType.AddMemberName("InputStateForeground");
                    userType.AddMemberName("InputExportFarmForeground");
                    userType.AddMemberName("InputAnimalForeground");
                    userType.AddMemberName("InputAnimalFromForeground");
                    userType.AddMemberName("InputRaceForeground");
                    userType.AddMemberName("InputBloodForeground");
                    userType.AddMemberName("InputAnimalToForeground");
                    userType.AddMemberName("InputFarmForeground");
                    userType.AddMemberName("InputBrookerFarmForeground");
                    userType.AddMemberName("InputsZameranieForeground");
                    userType.AddMemberName("InputAnimal");
                    userType.AddMemberName("InputAnimalEnabled");
                    userType.AddMemberName("InputAnimalFrom");
                    userType.AddMemberName("InputAnimalTo");
                    userType.AddMemberName("InputRace1");
                    userType.AddMemberName("InputRace2");
                    userType.AddMemberName("InputRace3");
                    userType.AddMemberName("InputRace4");
                    userType.AddMemberName("ChbKeepRace");
                    userType.AddMemberName("InputMatka");
                    userType.AddMemberName("InputDate");
                    userType.AddMemberName("InputDateText");
                    userType.AddMemberName("IsDatePickerOpen");
                    userType.AddMemberName("InputDatUhynu");
                    userType.AddMemberName("InputDatNarod");
                    userType.AddMemberName("InputTypeSelected");
                    userType.AddMemberName("PrintSelected");
                    userType.AddMemberName("InputBloodSelected");
                    userType.AddMemberName("InputBearingSelected");
                    userType.AddMemberName("InputState");
                    userType.AddMemberName("InputFarm");
                    userType.AddMemberName("InputFarmName");
                    userType.AddMemberName("InputExportFarm");
                    userType.AddMemberName("InputBrookerFarm");
                    userType.AddMemberName("InputOtec");
                    userType.AddMemberName("MessageTextVisible");
                    userType.AddMemberName("BtnSaveVisibility");
                    userType.AddMemberName("BtnSubmitVisibility");
                    userType.AddMemberName("BtnClearVisibility");
                    userType.AddMemberName("ReportDateVisibility");
                    userType.AddMemberName("InputsTypeVisibility");
                    userType.AddMemberName("InputsStateVisibility");
                    userType.AddMemberName("InputsFarmVisibility");
                    userType.AddMemberName("InputsBrookerFarmVisibility");
                    userType.AddMemberName("InputsOtecVisibility");
                    userType.AddMemberName("AnimalGridVisibility");
                    userType.AddMemberName("InputsGridVisibility");
                    userType.AddMemberName("InputsZameranieVisibility");
                    userType.AddMemberName("InputsMatkaVisibility");
                    userType.AddMemberName("InputsUhynVisibility");
                    userType.AddMemberName("InputsNarodVisibility");
                    userType.AddMemberName("InputsExportFarmVisibility");
                    userType.AddMemberName("MoveRangeVisibility");
                    userType.AddMemberName("PrintVisibility");
                    userType.AddMemberName("ImportExcelVisibility");
                    // BtnDownloadTemplateText is the name that slot 140's otherwise identical list
                    // does not have.
                    userType.AddMemberName("BtnDownloadTemplateText");
                    userType.AddMemberName("InputsTypeEnabled");
                    userType.AddMemberName("InputsRace2Enabled");
                    userType.AddMemberName("InputsRace3Enabled");
                    userType.AddMemberName("InputsRace4Enabled");
                    userType.AddMemberName("ContentEnabled");
                    userType.AddMemberName("MessageText");
                    userType.AddMemberName("MessageBackround");
                    userType.AddMemberName("InputData");
                    userType.AddMemberName("InputTypeItems");
                    userType.AddMemberName("InputBloodItems");
                    userType.AddMemberName("InputBearingItems");
                    userType.AddMemberName("PrintItems");
                    userType.AddMemberName("InputStateSource");
                    userType.AddMemberName("InputFarmSource");
                    userType.AddMemberName("InputSelfOsNumberSource");
                    userType.AddMemberName("InputBrookerFarmSource");
                    userType.AddMemberName("SheepRegister");
                    userType.AddMemberName("SubmitButtonText");
                    userType.AddMemberName("LblReportDateText");
                    userType.AddMemberName("DownloadTemplateEnabled");
                    userType.AddMemberName("UploadTemplateEnabled");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Observable collection of winreg.Model.Sheeps.SheepAnimal, followed by its
                // Collection-named base at 236.
                case 235:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<winreg.Model.Sheeps.SheepAnimal>"));
                    userType.StaticInitializer = StaticInitializer_235_ObservableCollection;
                    userType.CollectionAdd = VectorAdd_235_ObservableCollection;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 236:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_236_Collection;
                    userType.StaticInitializer = StaticInitializer_236_Collection;
                    userType.CollectionAdd = VectorAdd_236_Collection;
                    xamlType = userType;
                    break;

                // Same base and the same 26 names, in the same order, as the goat item at 150.
                case 237:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("winreg.Model.Animal"));
                    userType.Activator = Activate_237_SheepAnimal;
                    userType.StaticInitializer = StaticInitializer_237_SheepAnimal;
                    userType.AddMemberName("id");
                    userType.AddMemberName("btnImage");
                    userType.AddMemberName("reportName");
                    userType.AddMemberName("IsCheckboxEnabled");
                    userType.AddMemberName("computerName");
                    userType.AddMemberName("udalost");
                    userType.AddMemberName("datumUdalosti");
                    userType.AddMemberName("brookerFarm");
                    userType.AddMemberName("exportStat");
                    userType.AddMemberName("moveFarm");
                    userType.AddMemberName("CrhzReportStatus");
                    userType.AddMemberName("plemeno1");
                    userType.AddMemberName("plemeno2");
                    userType.AddMemberName("plemeno3");
                    userType.AddMemberName("plemeno4");
                    userType.AddMemberName("krv");
                    userType.AddMemberName("transferFarm");
                    userType.AddMemberName("crhzreportid");
                    userType.AddMemberName("crhzreporttype");
                    userType.AddMemberName("cisloDopravcu");
                    userType.AddMemberName("nazovDopravcu");
                    userType.AddMemberName("znackaVozidla");
                    userType.AddMemberName("datumOdoslania");
                    userType.AddMemberName("crhzReportStatusText");
                    userType.AddMemberName("Typ");
                    userType.AddMemberName("zameranie");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Slot 238 is a local page.
                case 238:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_238_CreateOvCRHZReport;
                    userType.StaticInitializer = StaticInitializer_238_CreateOvCRHZReport;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Third page whose helpers end in CRHZPohyby, with a ViewModel member paired with
                // the stub at 240.
                case 239:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_239_CRHZPohyby;
                    userType.StaticInitializer = StaticInitializer_239_CRHZPohyby;
                    userType.AddMemberName("ViewModel");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 240:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    userType.StaticInitializer = StaticInitializer_240_IndRegisterViewModel;
                    userType.SetIsReturnTypeStub();
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Forty-four names, matching slot 161 name for name.
                case 241:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                    userType.Activator = Activate_241_SheepAnimalViewModel;
                    userType.StaticInitializer = StaticInitializer_241_SheepAnimalViewModel;
                    userType.AddMemberName("InventorySource");
                    userType.AddMemberName("LblCountAll");
                    userType.AddMemberName("LblCountFiltered");
                    userType.AddMemberName("LblCountSprac");
                    userType.AddMemberName("LblCountNotSent");
                    userType.AddMemberName("LblCountSent");
                    userType.AddMemberName("LblCountError");
                    userType.AddMemberName("LblCountSelected");
                    userType.AddMemberName("Animals");
                    userType.AddMemberName("CalculatedDatesList");
                    userType.AddMemberName("NaplnPrvuStranu");
                    userType.AddMemberName("PredoslaStrana");
                    userType.AddMemberName("DalsiaStrana");
                    userType.AddMemberName("PoslednaStrana");
                    userType.AddMemberName("RegCisloChanged");
                    userType.AddMemberName("RefreshCommand");
                    userType.AddMemberName("CheckboxCommandx");
                    userType.AddMemberName("ObnovStranu");
                    userType.AddMemberName("Filtruj");
                    userType.AddMemberName("PageNumber");
                    userType.AddMemberName("TotalAnimals");
                    userType.AddMemberName("TotalOstatne");
                    userType.AddMemberName("TotalPrasnice");
                    userType.AddMemberName("FilteredAnimals");
                    userType.AddMemberName("IsMainChecked");
                    userType.AddMemberName("PageCount");
                    userType.AddMemberName("PageSize");
                    userType.AddMemberName("BtnMoveVisibility");
                    userType.AddMemberName("StavyHlasenia");
                    userType.AddMemberName("StavHlasenia");
                    userType.AddMemberName("Pohlavie");
                    userType.AddMemberName("Udalosti");
                    userType.AddMemberName("Udalost");
                    userType.AddMemberName("SortBy");
                    userType.AddMemberName("animals");
                    userType.AddMemberName("RegCislo");
                    userType.AddMemberName("Filter");
                    userType.AddMemberName("DatumOd");
                    userType.AddMemberName("DatumDo");
                    userType.AddMemberName("PageSizes");
                    userType.AddMemberName("Stavy");
                    userType.AddMemberName("Pohlavia");
                    userType.AddMemberName("SelectedGridVisibility");
                    userType.AddMemberName("CheckedItemsList");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Observable collection of winreg.ViewModel.SheepAnimalViewModel. Slot 243 is its
                // Collection-named base, and slot 244 is a list stub.
                case 242:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<winreg.ViewModel.SheepAnimalViewModel>"));
                    userType.StaticInitializer = StaticInitializer_242_ObservableCollection;
                    userType.CollectionAdd = VectorAdd_242_ObservableCollection;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 243:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_243_Collection;
                    userType.StaticInitializer = StaticInitializer_243_Collection;
                    userType.CollectionAdd = VectorAdd_243_Collection;
                    xamlType = userType;
                    break;

                case 244:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.StaticInitializer = StaticInitializer_244_List;
                    userType.CollectionAdd = VectorAdd_244_List;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Page with an AnimalsView member, like slot 169, but no collection-view stub is
                // registered right after it.
                case 245:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_245_FarmSheepsPage;
                    userType.StaticInitializer = StaticInitializer_245_FarmSheepsPage;
                    userType.AddMemberName("AnimalsView");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Second ZoznamZvierat-suffixed page.
                case 246:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_246_ZoznamZvierat;
                    userType.StaticInitializer = StaticInitializer_246_ZoznamZvierat;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // UserControl with no members and no content property, flagged local.
                case 247:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userType.Activator = Activate_247_AppTitleBar;
                    userType.StaticInitializer = StaticInitializer_247_AppTitleBar;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Slots 248 and 249 are local pages.
                case 248:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_248_UserFarms;
                    userType.StaticInitializer = StaticInitializer_248_UserFarms;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 249:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_249_WinRegPage;
                    userType.StaticInitializer = StaticInitializer_249_WinRegPage;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Second Window-based local type, after slot 4.
                case 250:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Window"));
                    userType.Activator = Activate_250_WinRegWindow;
                    userType.StaticInitializer = StaticInitializer_250_WinRegWindow;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Third ZoznamZvierat-suffixed page.
                case 251:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_251_ZoznamZvierat;
                    userType.StaticInitializer = StaticInitializer_251_ZoznamZvierat;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Document viewer control with eight members. DocumentViewModel, Commands and
                // ZoomMode share names with the entries at 253, 256 and 258.
                case 252:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                    userType.Activator = Activate_252_DocumentViewer;
                    userType.StaticInitializer = StaticInitializer_252_DocumentViewer;
                    userType.AddMemberName("DocumentSource");
                    userType.AddMemberName("ShowCommandBar");
                    userType.AddMemberName("CurrentPageIndex");
                    userType.AddMemberName("ZoomFactor");
                    userType.AddMemberName("PageCount");
                    userType.AddMemberName("DocumentViewModel");
                    userType.AddMemberName("Commands");
                    userType.AddMemberName("ZoomMode");
                    xamlType = userType;
                    break;

                // Start of a base chain. This stub names DevExpress.Mvvm.ViewModelBase, slot 254
                // names BindableBase, and slot 255 ends at Object.
                case 253:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.Mvvm.ViewModelBase"));
                    userType.StaticInitializer = StaticInitializer_253_DocumentViewModel;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 254:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.Mvvm.BindableBase"));
                    userType.StaticInitializer = StaticInitializer_254_ViewModelBase;
                    xamlType = userType;
                    break;

                case 255:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.StaticInitializer = StaticInitializer_255_BindableBase;
                    xamlType = userType;
                    break;

                // Commands stub based on CommandsContainerBase, which slot 257 in turn bases on
                // BindableBase.
                case 256:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.CommandsContainerBase"));
                    userType.StaticInitializer = StaticInitializer_256_DocumentViewerCommands;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 257:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.Mvvm.BindableBase"));
                    userType.StaticInitializer = StaticInitializer_257_CommandsContainerBase;
                    xamlType = userType;
                    break;

                // Four zoom modes. Custom is registered first, and each name maps to its own enum
                // member.
                case 258:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.StaticInitializer = StaticInitializer_258_DocumentZoomMode;
                    userType.AddEnumValue("Custom", (global::DevExpress.WinUI.DocumentRenderer.DocumentZoomMode.Custom));
                    userType.AddEnumValue("ActualSize", (global::DevExpress.WinUI.DocumentRenderer.DocumentZoomMode.ActualSize));
                    userType.AddEnumValue("PageWidth", (global::DevExpress.WinUI.DocumentRenderer.DocumentZoomMode.PageWidth));
                    userType.AddEnumValue("WholePage", (global::DevExpress.WinUI.DocumentRenderer.DocumentZoomMode.WholePage));
                    xamlType = userType;
                    break;

                // Slots 259 to 272 are Page-based local types whose helper names begin with
                // Container, each with the standard Activator and initializer pair.
                case 259:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_259_ContainerCrhzReport;
                    userType.StaticInitializer = StaticInitializer_259_ContainerCrhzReport;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 260:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_260_ContainerDokladOPremiestneni;
                    userType.StaticInitializer = StaticInitializer_260_ContainerDokladOPremiestneni;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 261:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_261_ContainerFarmAnimals;
                    userType.StaticInitializer = StaticInitializer_261_ContainerFarmAnimals;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 262:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_262_ContainerHlasenieZmien;
                    userType.StaticInitializer = StaticInitializer_262_ContainerHlasenieZmien;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 263:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_263_ContainerIndividualnyRegister;
                    userType.StaticInitializer = StaticInitializer_263_ContainerIndividualnyRegister;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 264:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_264_ContainerIndividualnyRegisterOv;
                    userType.StaticInitializer = StaticInitializer_264_ContainerIndividualnyRegisterOv;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 265:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_265_ContainerOSCountChange;
                    userType.StaticInitializer = StaticInitializer_265_ContainerOSCountChange;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 266:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_266_ContainerDokladOPremiestneniOS;
                    userType.StaticInitializer = StaticInitializer_266_ContainerDokladOPremiestneniOS;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 267:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_267_ContainerIndividualnyRegisterOS;
                    userType.StaticInitializer = StaticInitializer_267_ContainerIndividualnyRegisterOS;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 268:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_268_ContainerIndividualnyRegisterOS2;
                    userType.StaticInitializer = StaticInitializer_268_ContainerIndividualnyRegisterOS2;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 269:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_269_ContainerSellForOwnUsage;
                    userType.StaticInitializer = StaticInitializer_269_ContainerSellForOwnUsage;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // The helper names repeat slot 260's ContainerDokladOPremiestneni, and slot 271
                // repeats 262's ContainerHlasenieZmien. The slot numbers keep these helpers apart.
                case 270:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_270_ContainerDokladOPremiestneni;
                    userType.StaticInitializer = StaticInitializer_270_ContainerDokladOPremiestneni;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 271:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_271_ContainerHlasenieZmien;
                    userType.StaticInitializer = StaticInitializer_271_ContainerHlasenieZmien;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                case 272:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_272_ContainerZoznamZvierat;
                    userType.StaticInitializer = StaticInitializer_272_ContainerZoznamZvierat;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // ContentDialog subclass with one member, Result. The enum registered at 275 has
                // the matching DialogDeleteCEHZReportHDResult name.
                case 273:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentDialog"));
                    userType.Activator = Activate_273_DialogDeleteCEHZReportHD;
                    userType.StaticInitializer = StaticInitializer_273_DialogDeleteCEHZReportHD;
                    userType.AddMemberName("Result");
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Slot 274 is a bare system type.
                case 274:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // Local enum from winreg.Services with three names: Leave, Delete and Cancel.
                case 275:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.StaticInitializer = StaticInitializer_275_DialogDeleteCEHZReportHDResult;
                    userType.AddEnumValue("Leave", (global::winreg.Services.DialogDeleteCEHZReportHDResult.Leave));
                    userType.AddEnumValue("Delete", (global::winreg.Services.DialogDeleteCEHZReportHDResult.Delete));
                    userType.AddEnumValue("Cancel", (global::winreg.Services.DialogDeleteCEHZReportHDResult.Cancel));
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // A local Page with a StaticInitializer but no Activator, unlike the other
                // Page-based slots in this switch.
                case 276:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.StaticInitializer = StaticInitializer_276_DialogVersionUpdate;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Slot 277 is a local page.
                case 277:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userType.Activator = Activate_277_SupportTicket;
                    userType.StaticInitializer = StaticInitializer_277_SupportTicket;
                    userType.SetIsLocalType();
                    xamlType = userType;
                    break;

                // Top of a six-level flyout chain. This control names MenuFlyoutControl at 279,
                // which names FlyoutControl at 280, then FlyoutBase at 281, PopupBase at 282 and
                // finally ContentControl. Every link has its own Activator and its own member
                // names.
                case 278:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.MenuFlyoutControl"));
                    userType.Activator = Activate_278_NestedMenuFlyoutControl;
                    userType.StaticInitializer = StaticInitializer_278_NestedMenuFlyoutControl;
                    userType.AddMemberName("IsHeaderVisible");
                    userType.AddMemberName("BackButtonEnabledMode");
                    userType.AddMemberName("HeaderEnabledMode");
                    userType.AddMemberName("Orientation");
                    userType.AddMemberName("HeaderContent");
                    userType.AddMemberName("HeaderContentTemplate");
                    userType.AddMemberName("BackCommand");
                    userType.AddMemberName("PreviousFlyout");
                    // SetIsBindable marks this entry as bindable. It is set here without
                    // SetIsLocalType.
                    userType.SetIsBindable();
                    xamlType = userType;
                    break;

                // One member, CloseOnTargetClick, added at this level of the flyout chain.
                case 279:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.FlyoutControl"));
                    userType.Activator = Activate_279_MenuFlyoutControl;
                    userType.StaticInitializer = StaticInitializer_279_MenuFlyoutControl;
                    userType.AddMemberName("CloseOnTargetClick");
                    xamlType = userType;
                    break;

                // One member, IsLightDismissEnabled, added at this level.
                case 280:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.FlyoutBase"));
                    userType.Activator = Activate_280_FlyoutControl;
                    userType.StaticInitializer = StaticInitializer_280_FlyoutControl;
                    userType.AddMemberName("IsLightDismissEnabled");
                    xamlType = userType;
                    break;

                // Fifteen members, the largest set in the flyout chain. IndicatorDirection shares
                // its name with the enum at 287, and the entries at 285 and 286 carry Duration and
                // FlyoutSettingsBase initializers.
                case 281:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.PopupBase"));
                    userType.Activator = Activate_281_FlyoutBase;
                    userType.StaticInitializer = StaticInitializer_281_FlyoutBase;
                    userType.AddMemberName("TargetBounds");
                    userType.AddMemberName("AnimationDuration");
                    userType.AddMemberName("ContainerStyle");
                    userType.AddMemberName("Settings");
                    userType.AddMemberName("ActualIsOpen");
                    userType.AddMemberName("AllowMoveAnimation");
                    userType.AddMemberName("IndicatorDirection");
                    userType.AddMemberName("ActualSettings");
                    userType.AddMemberName("IsInitialized");
                    userType.AddMemberName("CurrentAnimation");
                    userType.AddMemberName("AnimationInProgress");
                    userType.AddMemberName("AllowRecreateContent");
                    userType.AddMemberName("CloseCommand");
                    userType.AddMemberName("OpenCommand");
                    userType.AddMemberName("RenderGrid");
                    xamlType = userType;
                    break;

                // Last DevExpress link before ContentControl, with ten members. The PlacementMode
                // enum is registered at 289.
                case 282:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentControl"));
                    userType.Activator = Activate_282_PopupBase;
                    userType.StaticInitializer = StaticInitializer_282_PopupBase;
                    userType.AddMemberName("Child");
                    userType.AddMemberName("HorizontalOffset");
                    userType.AddMemberName("VerticalOffset");
                    userType.AddMemberName("IsOpen");
                    userType.AddMemberName("Placement");
                    userType.AddMemberName("PlacementTarget");
                    userType.AddMemberName("StaysOpen");
                    userType.AddMemberName("AllowOutOfScreen");
                    userType.AddMemberName("ChildContainer");
                    userType.AddMemberName("IsLoadedEx");
                    xamlType = userType;
                    break;

                // Three values: Auto, Always and Never.
                case 283:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.StaticInitializer = StaticInitializer_283_EnabledMode;
                    userType.AddEnumValue("Auto", (global::DevExpress.WinUI.Core.Internal.EnabledMode.Auto));
                    userType.AddEnumValue("Always", (global::DevExpress.WinUI.Core.Internal.EnabledMode.Always));
                    userType.AddEnumValue("Never", (global::DevExpress.WinUI.Core.Internal.EnabledMode.Never));
                    xamlType = userType;
                    break;

                // Slot 284 is a bare system type.
                case 284:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // Duration struct described as a ValueType-based stub.
                case 285:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                    userType.StaticInitializer = StaticInitializer_285_Duration;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // DependencyObject-based settings base with no members and no stub flag. Slot 401
                // names it as the base of its FlyoutSettings stub.
                case 286:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                    userType.StaticInitializer = StaticInitializer_286_FlyoutSettingsBase;
                    xamlType = userType;
                    break;

                // Five direction values, starting with None.
                case 287:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.StaticInitializer = StaticInitializer_287_IndicatorDirection;
                    userType.AddEnumValue("None", (global::DevExpress.WinUI.Core.Internal.IndicatorDirection.None));
                    userType.AddEnumValue("Left", (global::DevExpress.WinUI.Core.Internal.IndicatorDirection.Left));
                    userType.AddEnumValue("Top", (global::DevExpress.WinUI.Core.Internal.IndicatorDirection.Top));
                    userType.AddEnumValue("Right", (global::DevExpress.WinUI.Core.Internal.IndicatorDirection.Right));
                    userType.AddEnumValue("Bottom", (global::DevExpress.WinUI.Core.Internal.IndicatorDirection.Bottom));
                    xamlType = userType;
                    break;

                // Slot 288 is a bare system type.
                case 288:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // Six placement values, including Mouse and Center.
                case 289:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.StaticInitializer = StaticInitializer_289_PlacementMode;
                    userType.AddEnumValue("Bottom", (global::DevExpress.WinUI.Core.Internal.PlacementMode.Bottom));
                    userType.AddEnumValue("Right", (global::DevExpress.WinUI.Core.Internal.PlacementMode.Right));
                    userType.AddEnumValue("Mouse", (global::DevExpress.WinUI.Core.Internal.PlacementMode.Mouse));
                    userType.AddEnumValue("Left", (global::DevExpress.WinUI.Core.Internal.PlacementMode.Left));
                    userType.AddEnumValue("Top", (global::DevExpress.WinUI.Core.Internal.PlacementMode.Top));
                    userType.AddEnumValue("Center", (global::DevExpress.WinUI.Core.Internal.PlacementMode.Center));
                    xamlType = userType;
                    break;

                // The base string closes the generic converter over Boolean. Slot 291 describes
                // the converter base, with a single Default member and no Activator.
                case 290:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.ToNullableConverter`1<Boolean>"));
                    userType.Activator = Activate_290_BooleanToNullableBooleanConverter;
                    userType.StaticInitializer = StaticInitializer_290_BooleanToNullableBooleanConverter;
                    userType.SetIsBindable();
                    xamlType = userType;
                    break;

                case 291:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.StaticInitializer = StaticInitializer_291_ToNullableConverter;
                    userType.AddMemberName("Default");
                    xamlType = userType;
                    break;

                // Dialog service with four members. Its bases run through slots 293, 294, 295 and
                // 296 before reaching DependencyObject.
                case 292:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.UIServiceBase"));
                    userType.Activator = Activate_292_DialogService;
                    userType.StaticInitializer = StaticInitializer_292_DialogService;
                    userType.AddMemberName("ViewTemplate");
                    userType.AddMemberName("ViewTemplateSelector");
                    userType.AddMemberName("DialogStyle");
                    userType.AddMemberName("ButtonContentModifiers");
                    userType.SetIsBindable();
                    xamlType = userType;
                    break;

                // Base string names UIServiceBase`1 closed over FrameworkElement; no members at
                // this level.
                case 293:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.UIServiceBase`1<Microsoft.UI.Xaml.FrameworkElement>"));
                    userType.StaticInitializer = StaticInitializer_293_UIServiceBase;
                    xamlType = userType;
                    break;

                // Base string names Behavior`1 over FrameworkElement. Name and ServiceClient are
                // added at this level.
                case 294:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Behavior`1<Microsoft.UI.Xaml.FrameworkElement>"));
                    userType.StaticInitializer = StaticInitializer_294_UIServiceBase;
                    userType.AddMemberName("Name");
                    userType.AddMemberName("ServiceClient");
                    xamlType = userType;
                    break;

                // Names the non-generic Behavior as base. It has no members.
                case 295:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Behavior"));
                    userType.StaticInitializer = StaticInitializer_295_Behavior;
                    xamlType = userType;
                    break;

                // Bottom of the behavior chain, based on DependencyObject, with AssociatedObject
                // and IsAttached.
                case 296:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                    userType.StaticInitializer = StaticInitializer_296_Behavior;
                    userType.AddMemberName("AssociatedObject");
                    userType.AddMemberName("IsAttached");
                    xamlType = userType;
                    break;

                // List stub with CollectionAdd. Slot 298 is the DialogButtonContentModifier type.
                case 297:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.StaticInitializer = StaticInitializer_297_List;
                    userType.CollectionAdd = VectorAdd_297_List;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Object-based type with an Activator and five members.
                case 298:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_298_DialogButtonContentModifier;
                    userType.StaticInitializer = StaticInitializer_298_DialogButtonContentModifier;
                    userType.AddMemberName("Id");
                    userType.AddMemberName("Content");
                    userType.AddMemberName("Label");
                    userType.AddMemberName("Symbol");
                    userType.AddMemberName("IconForeground");
                    xamlType = userType;
                    break;

                // Slot 299 is a bare system type.
                case 299:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // Null-based stub whose initializer names ISupportUIServices.
                case 300:
                    userType = new XamlUserType(this, typeName, type, null);
                    userType.StaticInitializer = StaticInitializer_300_ISupportUIServices;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Combo-box control whose content property is DXItemsControl.Items. It reaches
                // that type through DXSelector at 302 and DXItemsControl at 303, and all three
                // slots set the same content property string.
                case 301:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.DXSelector"));
                    userType.Activator = Activate_301_CheckedComboBox;
                    userType.StaticInitializer = StaticInitializer_301_CheckedComboBox;
                    userType.SetContentPropertyName("DevExpress.WinUI.Core.Internal.DXItemsControl.Items");
                    userType.AddMemberName("IsOpen");
                    userType.AddMemberName("SelectedItemTemplate");
                    userType.AddMemberName("SelectedItemsTemplate");
                    userType.AddMemberName("Header");
                    userType.AddMemberName("ShowPopupFooterButtons");
                    userType.AddMemberName("ClosePopupOnClickMode");
                    userType.AddMemberName("AcceptPopupSelection");
                    userType.AddMemberName("CancelPopupSelection");
                    userType.SetIsBindable();
                    xamlType = userType;
                    break;

                // Thirteen selection members. The content property string names DXItemsControl,
                // the type two levels up, not this type.
                case 302:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.DXItemsControl"));
                    userType.StaticInitializer = StaticInitializer_302_DXSelector;
                    userType.SetContentPropertyName("DevExpress.WinUI.Core.Internal.DXItemsControl.Items");
                    userType.AddMemberName("SelectionMode");
                    userType.AddMemberName("SelectedItems");
                    userType.AddMemberName("AllowNullSelection");
                    userType.AddMemberName("ShowCheckBoxes");
                    userType.AddMemberName("ShowNullValueItem");
                    userType.AddMemberName("ShowSelectAllItem");
                    userType.AddMemberName("SelectedIndex");
                    userType.AddMemberName("SelectedItem");
                    userType.AddMemberName("SelectedValue");
                    userType.AddMemberName("SelectedValuePath");
                    userType.AddMemberName("ActualSelectedItems");
                    userType.AddMemberName("SelectAllCommand");
                    userType.AddMemberName("ClearSelectionCommand");
                    xamlType = userType;
                    break;

                // Items is both the content property and an explicit member here, in the type
                // named by that content property string.
                case 303:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.PointerItemBase"));
                    userType.StaticInitializer = StaticInitializer_303_DXItemsControl;
                    userType.SetContentPropertyName("DevExpress.WinUI.Core.Internal.DXItemsControl.Items");
                    userType.AddMemberName("Items");
                    userType.AddMemberName("DisplayMemberPath");
                    userType.AddMemberName("GroupStyleSelector");
                    userType.AddMemberName("IsGrouping");
                    userType.AddMemberName("ItemContainerStyle");
                    userType.AddMemberName("ItemContainerStyleSelector");
                    userType.AddMemberName("ItemsPanelRoot");
                    userType.AddMemberName("ItemsSource");
                    userType.AddMemberName("ItemTemplate");
                    userType.AddMemberName("ItemTemplateSelector");
                    userType.AddMemberName("GroupItemsPath");
                    userType.AddMemberName("GroupStyle");
                    xamlType = userType;
                    break;

                // Pointer-state base with three members, based on ContentControlEx at 305.
                case 304:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.ContentControlEx"));
                    userType.StaticInitializer = StaticInitializer_304_PointerItemBase;
                    userType.AddMemberName("ClickMode");
                    userType.AddMemberName("IsPointerOver");
                    userType.AddMemberName("IsPressed");
                    xamlType = userType;
                    break;

                // Bottom of the items-control chain before ContentControl, with two members.
                case 305:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentControl"));
                    userType.StaticInitializer = StaticInitializer_305_ContentControlEx;
                    userType.AddMemberName("ActualControlSize");
                    userType.AddMemberName("IsLoaded");
                    xamlType = userType;
                    break;

                // Collection-view stub whose base closes ObservableCollectionView`1 over Object.
                // Slot 307 is that base, with its own CollectionAdd.
                case 306:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.ObservableCollectionView`1<Object>"));
                    userType.StaticInitializer = StaticInitializer_306_ObjectObservableCollectionView;
                    userType.CollectionAdd = VectorAdd_306_ObjectObservableCollectionView;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 307:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.Mvvm.BindableBase"));
                    userType.StaticInitializer = StaticInitializer_307_ObservableCollectionView;
                    userType.CollectionAdd = VectorAdd_307_ObservableCollectionView;
                    xamlType = userType;
                    break;

                // Normal and Cancel in DevExpress.WinUI.Editors. Slot 402 registers an enum with
                // the same two names from a different namespace.
                case 308:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.StaticInitializer = StaticInitializer_308_PopupCloseMode;
                    userType.AddEnumValue("Normal", (global::DevExpress.WinUI.Editors.PopupCloseMode.Normal));
                    userType.AddEnumValue("Cancel", (global::DevExpress.WinUI.Editors.PopupCloseMode.Cancel));
                    xamlType = userType;
                    break;

                // Slot 309 is a bare system type.
                case 309:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // Command chain. The stub names DelegateCommand`1 of Object, slot 311 names
                // CommandBase`1 of Object, and slot 312 ends at Object.
                case 310:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.Mvvm.DelegateCommand`1<Object>"));
                    userType.StaticInitializer = StaticInitializer_310_DelegateCommand;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 311:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.Mvvm.CommandBase`1<Object>"));
                    userType.StaticInitializer = StaticInitializer_311_DelegateCommand;
                    xamlType = userType;
                    break;

                case 312:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.StaticInitializer = StaticInitializer_312_CommandBase;
                    xamlType = userType;
                    break;

                // Slots 313 and 314 are bare system types.
                case 313:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                case 314:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // Group-style collection stub based on ObservableCollectionView`1 of GroupStyle.
                // Slot 316 is that base.
                case 315:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.ObservableCollectionView`1<Microsoft.UI.Xaml.Controls.GroupStyle>"));
                    userType.StaticInitializer = StaticInitializer_315_GroupStyleCollection;
                    userType.CollectionAdd = VectorAdd_315_GroupStyleCollection;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 316:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.Mvvm.BindableBase"));
                    userType.StaticInitializer = StaticInitializer_316_ObservableCollectionView;
                    userType.CollectionAdd = VectorAdd_316_ObservableCollectionView;
                    xamlType = userType;
                    break;

                // Slots 317, 318 and 319 are bare system types.
                case 317:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                case 318:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                case 319:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // Item container based on the DocumentViewer.Internal SelectableContainerBase. The
                // Scheduler.Internal container at 403 registers the same six member names on a
                // different base.
                case 320:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.DocumentViewer.Internal.SelectableContainerBase"));
                    userType.Activator = Activate_320_CheckedComboBoxListViewItemContainer;
                    userType.StaticInitializer = StaticInitializer_320_CheckedComboBoxListViewItemContainer;
                    userType.AddMemberName("ShowCheckBoxes");
                    userType.AddMemberName("DisplayMemberPath");
                    userType.AddMemberName("DataItemPath");
                    userType.AddMemberName("AllowUnselect");
                    userType.AddMemberName("AllowSelect");
                    userType.AddMemberName("Owner");
                    userType.SetIsBindable();
                    xamlType = userType;
                    break;

                // Selectable base with IsSelected, based on PointerItemBase.
                case 321:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.PointerItemBase"));
                    userType.StaticInitializer = StaticInitializer_321_SelectableContainerBase;
                    userType.AddMemberName("IsSelected");
                    xamlType = userType;
                    break;

                // List-view stub that keeps the DXItemsControl.Items content property but has no
                // Activator.
                case 322:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.DXSelector"));
                    userType.StaticInitializer = StaticInitializer_322_CheckedComboBoxListView;
                    userType.SetContentPropertyName("DevExpress.WinUI.Core.Internal.DXItemsControl.Items");
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Popup settings control whose content property is its own PopupContent member.
                // Its 20 members cover popup content, templates, sizes and open state.
                case 323:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                    userType.Activator = Activate_323_PopupSettings;
                    userType.StaticInitializer = StaticInitializer_323_PopupSettings;
                    userType.SetContentPropertyName("DevExpress.WinUI.Editors.PopupSettings.PopupContent");
                    userType.AddMemberName("PopupContent");
                    userType.AddMemberName("PopupContentTemplate");
                    userType.AddMemberName("PopupTemplate");
                    userType.AddMemberName("PopupContentTemplateSelector");
                    userType.AddMemberName("PopupContentContainerTemplate");
                    userType.AddMemberName("IsPopupOpen");
                    userType.AddMemberName("PopupAutoWidth");
                    userType.AddMemberName("PopupEditValue");
                    userType.AddMemberName("PostEditValue");
                    userType.AddMemberName("PopupMinWidth");
                    userType.AddMemberName("ActualPopupMinWidth");
                    userType.AddMemberName("PopupMaxWidth");
                    userType.AddMemberName("PopupWidth");
                    userType.AddMemberName("ActualPopupWidth");
                    userType.AddMemberName("PopupMinHeight");
                    userType.AddMemberName("PopupMaxHeight");
                    userType.AddMemberName("PopupHeight");
                    userType.AddMemberName("ActualPopupHeight");
                    userType.AddMemberName("ShowPopupButtons");
                    userType.AddMemberName("ClosePopupCommand");
                    userType.SetIsBindable();
                    xamlType = userType;
                    break;

                // Slot 324 is a bare system type.
                case 324:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // Calendar filter control based on ContentControl, with eight members and an
                // Activator.
                case 325:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentControl"));
                    userType.Activator = Activate_325_CalendarFilterControl;
                    userType.StaticInitializer = StaticInitializer_325_CalendarFilterControl;
                    userType.AddMemberName("Owner");
                    userType.AddMemberName("DateFilterStyle");
                    userType.AddMemberName("FocusedDate");
                    userType.AddMemberName("SelectedDates");
                    userType.AddMemberName("HasCheckedFilters");
                    userType.AddMemberName("HasSelectedDates");
                    userType.AddMemberName("CheckedFilters");
                    userType.AddMemberName("IsShowAllChecked");
                    userType.SetIsBindable();
                    xamlType = userType;
                    break;

                // Null-based stub whose initializer names ICalendarFilterOwner.
                case 326:
                    userType = new XamlUserType(this, typeName, type, null);
                    userType.StaticInitializer = StaticInitializer_326_ICalendarFilterOwner;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Null-based stub with CollectionAdd, the same shape as 158 and 411.
                case 327:
                    userType = new XamlUserType(this, typeName, type, null);
                    userType.StaticInitializer = StaticInitializer_327_IList;
                    userType.CollectionAdd = VectorAdd_327_IList;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // All seven days, in the System.DayOfWeek order that starts at Sunday.
                case 328:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.StaticInitializer = StaticInitializer_328_DayOfWeek;
                    userType.AddEnumValue("Sunday", (global::System.DayOfWeek.Sunday));
                    userType.AddEnumValue("Monday", (global::System.DayOfWeek.Monday));
                    userType.AddEnumValue("Tuesday", (global::System.DayOfWeek.Tuesday));
                    userType.AddEnumValue("Wednesday", (global::System.DayOfWeek.Wednesday));
                    userType.AddEnumValue("Thursday", (global::System.DayOfWeek.Thursday));
                    userType.AddEnumValue("Friday", (global::System.DayOfWeek.Friday));
                    userType.AddEnumValue("Saturday", (global::System.DayOfWeek.Saturday));
                    xamlType = userType;
                    break;

                // The three System.DateTimeKind values, matching the Kind member registered on
                // DateTime at slot 70.
                case 329:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.StaticInitializer = StaticInitializer_329_DateTimeKind;
                    userType.AddEnumValue("Unspecified", (global::System.DateTimeKind.Unspecified));
                    userType.AddEnumValue("Utc", (global::System.DateTimeKind.Utc));
                    userType.AddEnumValue("Local", (global::System.DateTimeKind.Local));
                    xamlType = userType;
                    break;

                // Array stub with System.Array as base and no StaticInitializer at all, unlike its
                // neighbours. Slot 331 describes the type named Array, with base Object.
                case 330:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Array"));
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 331:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.StaticInitializer = StaticInitializer_331_Array;
                    xamlType = userType;
                    break;

                // Object-based filter record with four members and no Activator.
                case 332:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.StaticInitializer = StaticInitializer_332_FilterData;
                    userType.AddMemberName("Caption");
                    userType.AddMemberName("Criteria");
                    userType.AddMemberName("Tooltip");
                    userType.AddMemberName("FilterType");
                    xamlType = userType;
                    break;

                // Object-based stub with no members.
                case 333:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.StaticInitializer = StaticInitializer_333_CriteriaOperator;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Twenty-eight date-filter values. Names such as MonthAgo6 and MonthAfter1 are
                // single identifiers, each mapped to its own member.
                case 334:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.StaticInitializer = StaticInitializer_334_FilterDateType;
                    userType.AddEnumValue("None", (global::DevExpress.WinUI.Grid.Internal.FilterDateType.None));
                    userType.AddEnumValue("SpecificDate", (global::DevExpress.WinUI.Grid.Internal.FilterDateType.SpecificDate));
                    userType.AddEnumValue("Empty", (global::DevExpress.WinUI.Grid.Internal.FilterDateType.Empty));
                    userType.AddEnumValue("PriorThisYear", (global::DevExpress.WinUI.Grid.Internal.FilterDateType.PriorThisYear));
                    userType.AddEnumValue("EarlierThisYear", (global::DevExpress.WinUI.Grid.Internal.FilterDateType.EarlierThisYear));
                    userType.AddEnumValue("EarlierThisMonth", (global::DevExpress.WinUI.Grid.Internal.FilterDateType.EarlierThisMonth));
                    userType.AddEnumValue("LastWeek", (global::DevExpress.WinUI.Grid.Internal.FilterDateType.LastWeek));
                    userType.AddEnumValue("EarlierThisWeek", (global::DevExpress.WinUI.Grid.Internal.FilterDateType.EarlierThisWeek));
                    userType.AddEnumValue("Yesterday", (global::DevExpress.WinUI.Grid.Internal.FilterDateType.Yesterday));
                    userType.AddEnumValue("Today", (global::DevExpress.WinUI.Grid.Internal.FilterDateType.Today));
                    userType.AddEnumValue("Tomorrow", (global::DevExpress.WinUI.Grid.Internal.FilterDateType.Tomorrow));
                    userType.AddEnumValue("LaterThisWeek", (global::DevExpress.WinUI.Grid.Internal.FilterDateType.LaterThisWeek));
                    userType.AddEnumValue("NextWeek", (global::DevExpress.WinUI.Grid.Internal.FilterDateType.NextWeek));
                    userType.AddEnumValue("LaterThisMonth", (global::DevExpress.WinUI.Grid.Internal.FilterDateType.LaterThisMonth));
                    userType.AddEnumValue("LaterThisYear", (global::DevExpress.WinUI.Grid.Internal.FilterDateType.LaterThisYear));
                    userType.AddEnumValue("BeyondThisYear", (global::DevExpress.WinUI.Grid.Internal.FilterDateType.BeyondThisYear));
                    userType.AddEnumValue("Earlier", (global::DevExpress.WinUI.Grid.Internal.FilterDateType.Earlier));
                    userType.AddEnumValue("MonthAgo6", (global::DevExpress.WinUI.Grid.Internal.FilterDateType.MonthAgo6));
                    userType.AddEnumValue("MonthAgo5", (global::DevExpress.WinUI.Grid.Internal.FilterDateType.MonthAgo5));
                    userType.AddEnumValue("MonthAgo4", (global::DevExpress.WinUI.Grid.Internal.FilterDateType.MonthAgo4));
                    userType.AddEnumValue("MonthAgo3", (global::DevExpress.WinUI.Grid.Internal.FilterDateType.MonthAgo3));
                    userType.AddEnumValue("MonthAgo2", (global::DevExpress.WinUI.Grid.Internal.FilterDateType.MonthAgo2));
                    userType.AddEnumValue("MonthAgo1", (global::DevExpress.WinUI.Grid.Internal.FilterDateType.MonthAgo1));
                    userType.AddEnumValue("ThisMonth", (global::DevExpress.WinUI.Grid.Internal.FilterDateType.ThisMonth));
                    userType.AddEnumValue("ThisWeek", (global::DevExpress.WinUI.Grid.Internal.FilterDateType.ThisWeek));
                    userType.AddEnumValue("MonthAfter1", (global::DevExpress.WinUI.Grid.Internal.FilterDateType.MonthAfter1));
                    userType.AddEnumValue("MonthAfter2", (global::DevExpress.WinUI.Grid.Internal.FilterDateType.MonthAfter2));
                    userType.AddEnumValue("Beyond", (global::DevExpress.WinUI.Grid.Internal.FilterDateType.Beyond));
                    xamlType = userType;
                    break;

                // Sortable combo box based on the platform ComboBox, with two members.
                case 335:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ComboBox"));
                    userType.Activator = Activate_335_SortableComboBox;
                    userType.StaticInitializer = StaticInitializer_335_SortableComboBox;
                    userType.AddMemberName("SortMode");
                    userType.AddMemberName("SortButton");
                    userType.SetIsBindable();
                    xamlType = userType;
                    break;

                // Slots 336 and 337 are bare system types.
                case 336:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                case 337:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // Three sort modes, starting with NoSort.
                case 338:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.StaticInitializer = StaticInitializer_338_FilterValuesSortMode;
                    userType.AddEnumValue("NoSort", (global::DevExpress.WinUI.Grid.Internal.FilterValuesSortMode.NoSort));
                    userType.AddEnumValue("AvailableFirst", (global::DevExpress.WinUI.Grid.Internal.FilterValuesSortMode.AvailableFirst));
                    userType.AddEnumValue("PopularFirst", (global::DevExpress.WinUI.Grid.Internal.FilterValuesSortMode.PopularFirst));
                    xamlType = userType;
                    break;

                // Slot 339 is a bare system type.
                case 339:
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;

                // Time indicator whose base string closes LogicalContentElement`1 over a Scheduler
                // ViewBase. Slots 341 to 343 continue the chain down to DependencyObject.
                case 340:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.LogicalContentElement`1<DevExpress.WinUI.Scheduler.Internal.ViewBase>"));
                    userType.Activator = Activate_340_TimeIndicator;
                    userType.StaticInitializer = StaticInitializer_340_TimeIndicator;
                    userType.AddMemberName("DisplayTime");
                    userType.AddMemberName("TimeOffset");
                    userType.AddMemberName("Fill");
                    userType.AddMemberName("DisplayMode");
                    userType.AddMemberName("TrackCurrentTime");
                    userType.SetIsBindable();
                    xamlType = userType;
                    break;

                // Adds Owner and names the non-generic LogicalContentElement as base.
                case 341:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.LogicalContentElement"));
                    userType.StaticInitializer = StaticInitializer_341_LogicalContentElement;
                    userType.AddMemberName("Owner");
                    xamlType = userType;
                    break;

                case 342:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.LogicalElement"));
                    userType.StaticInitializer = StaticInitializer_342_LogicalContentElement;
                    xamlType = userType;
                    break;

                case 343:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                    userType.StaticInitializer = StaticInitializer_343_LogicalElement;
                    xamlType = userType;
                    break;

                // Four display modes, from Hidden to Everywhere.
                case 344:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.StaticInitializer = StaticInitializer_344_TimeIndicatorDisplayMode;
                    userType.AddEnumValue("Hidden", (global::DevExpress.WinUI.Scheduler.TimeIndicatorDisplayMode.Hidden));
                    userType.AddEnumValue("InView", (global::DevExpress.WinUI.Scheduler.TimeIndicatorDisplayMode.InView));
                    userType.AddEnumValue("InRuler", (global::DevExpress.WinUI.Scheduler.TimeIndicatorDisplayMode.InRuler));
                    userType.AddEnumValue("Everywhere", (global::DevExpress.WinUI.Scheduler.TimeIndicatorDisplayMode.Everywhere));
                    xamlType = userType;
                    break;

                // ViewBase stub based on LogicalContentElement`1 of SchedulerControl. Slot 346 is
                // another LogicalContentElement-named entry with that non-generic base.
                case 345:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.LogicalContentElement`1<DevExpress.WinUI.Scheduler.SchedulerControl>"));
                    userType.StaticInitializer = StaticInitializer_345_ViewBase;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 346:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.LogicalContentElement"));
                    userType.StaticInitializer = StaticInitializer_346_LogicalContentElement;
                    xamlType = userType;
                    break;

                // Bindable view model based on BindableBase, with ten members and no Activator.
                case 347:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.Mvvm.BindableBase"));
                    userType.StaticInitializer = StaticInitializer_347_AppointmentViewModel;
                    userType.AddMemberName("Appointment");
                    userType.AddMemberName("Resource");
                    userType.AddMemberName("Label");
                    userType.AddMemberName("Status");
                    userType.AddMemberName("Interval");
                    userType.AddMemberName("IsSelected");
                    userType.AddMemberName("AppointmentStart");
                    userType.AddMemberName("AppointmentEnd");
                    userType.AddMemberName("IsDragging");
                    userType.AddMemberName("CellPositionInfo");
                    userType.SetIsBindable();
                    xamlType = userType;
                    break;

                // Stub whose base is SourceObjectContainer`1 of AppointmentItemCollection. Slot
                // 349 is a SourceObjectContainer-named entry based on Object.
                case 348:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Scheduler.Internal.SourceObjectContainer`1<DevExpress.WinUI.Scheduler.Internal.AppointmentItemCollection>"));
                    userType.StaticInitializer = StaticInitializer_348_AppointmentItem;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 349:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.StaticInitializer = StaticInitializer_349_SourceObjectContainer;
                    xamlType = userType;
                    break;

                // Same shape as slot 348, for resource items, with slot 351 as its Object-based
                // neighbour.
                case 350:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Scheduler.Internal.SourceObjectContainer`1<DevExpress.WinUI.Scheduler.ResourceItemCollection>"));
                    userType.StaticInitializer = StaticInitializer_350_ResourceItem;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 351:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.StaticInitializer = StaticInitializer_351_SourceObjectContainer;
                    xamlType = userType;
                    break;

                // View-model stub whose base is SourceObjectContainerViewModel`1 of
                // AppointmentLabelItem. Slot 353 bases that name on ViewModelBase; slots 354, 355,
                // 374 and 375 repeat the pair.
                case 352:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Scheduler.Internal.SourceObjectContainerViewModel`1<DevExpress.WinUI.Scheduler.AppointmentLabelItem>"));
                    userType.StaticInitializer = StaticInitializer_352_AppointmentLabelItemViewModel;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 353:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.Mvvm.ViewModelBase"));
                    userType.StaticInitializer = StaticInitializer_353_SourceObjectContainerViewModel;
                    xamlType = userType;
                    break;

                case 354:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Scheduler.Internal.SourceObjectContainerViewModel`1<DevExpress.WinUI.Scheduler.AppointmentStatusItem>"));
                    userType.StaticInitializer = StaticInitializer_354_AppointmentStatusItemViewModel;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 355:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.Mvvm.ViewModelBase"));
                    userType.StaticInitializer = StaticInitializer_355_SourceObjectContainerViewModel;
                    xamlType = userType;
                    break;

                // ValueType-based stub for a date-time range.
                case 356:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                    userType.StaticInitializer = StaticInitializer_356_DateTimeRange;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 357:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.StaticInitializer = StaticInitializer_357_CellPositionInfo;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Visual-data chain. Slots 358 and 376 name MonthViewVisualDataBase at 359, while
                // 377 and 399 name DayViewVisualDataBase at 378, and both bases name
                // ViewVisualData at 360.
                case 358:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Scheduler.Internal.MonthViewVisualDataBase"));
                    userType.StaticInitializer = StaticInitializer_358_GroupByResourceMonthViewVisualData;
                    userType.SetIsBindable();
                    xamlType = userType;
                    break;

                case 359:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Scheduler.Internal.ViewVisualData"));
                    userType.StaticInitializer = StaticInitializer_359_MonthViewVisualDataBase;
                    xamlType = userType;
                    break;

                case 360:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.Mvvm.BindableBase"));
                    userType.StaticInitializer = StaticInitializer_360_ViewVisualData;
                    userType.AddMemberName("CellContainers");
                    userType.AddMemberName("HeaderCellContainers");
                    userType.AddMemberName("IsLockUpdate");
                    xamlType = userType;
                    break;

                // Four-level collection chain: the range-collection stub,
                // ObservableRangeCollection at 362, ObservableCollection at 363 and Collection at
                // 364. Each has CollectionAdd, and the last three also have an Activator. Slots
                // 393 to 396 repeat this shape for time-ruler cells.
                case 361:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.ObservableRangeCollection`1<DevExpress.WinUI.Scheduler.Internal.CellsContainerViewModelBase>"));
                    userType.StaticInitializer = StaticInitializer_361_CellsContainerModelCollection;
                    userType.CollectionAdd = VectorAdd_361_CellsContainerModelCollection;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 362:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Collections.ObjectModel.ObservableCollection`1<DevExpress.WinUI.Scheduler.Internal.CellsContainerViewModelBase>"));
                    userType.Activator = Activate_362_ObservableRangeCollection;
                    userType.StaticInitializer = StaticInitializer_362_ObservableRangeCollection;
                    userType.CollectionAdd = VectorAdd_362_ObservableRangeCollection;
                    xamlType = userType;
                    break;

                case 363:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<DevExpress.WinUI.Scheduler.Internal.CellsContainerViewModelBase>"));
                    userType.Activator = Activate_363_ObservableCollection;
                    userType.StaticInitializer = StaticInitializer_363_ObservableCollection;
                    userType.CollectionAdd = VectorAdd_363_ObservableCollection;
                    xamlType = userType;
                    break;

                case 364:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_364_Collection;
                    userType.StaticInitializer = StaticInitializer_364_Collection;
                    userType.CollectionAdd = VectorAdd_364_Collection;
                    xamlType = userType;
                    break;

                // Cell-container base with eight members, based on BindableBase.
                case 365:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.Mvvm.BindableBase"));
                    userType.StaticInitializer = StaticInitializer_365_CellsContainerViewModelBase;
                    userType.AddMemberName("Columns");
                    userType.AddMemberName("Rows");
                    userType.AddMemberName("SelectionStartIndex");
                    userType.AddMemberName("SelectionEndIndex");
                    userType.AddMemberName("Position");
                    userType.AddMemberName("Cells");
                    userType.AddMemberName("Appointments");
                    userType.AddMemberName("Resource");
                    xamlType = userType;
                    break;

                // Four position values: Single, First, Intermediate and Last.
                case 366:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.StaticInitializer = StaticInitializer_366_ContainerPosition;
                    userType.AddEnumValue("Single", (global::DevExpress.WinUI.Scheduler.Internal.ContainerPosition.Single));
                    userType.AddEnumValue("First", (global::DevExpress.WinUI.Scheduler.Internal.ContainerPosition.First));
                    userType.AddEnumValue("Intermediate", (global::DevExpress.WinUI.Scheduler.Internal.ContainerPosition.Intermediate));
                    userType.AddEnumValue("Last", (global::DevExpress.WinUI.Scheduler.Internal.ContainerPosition.Last));
                    xamlType = userType;
                    break;

                // Cell-model collection stub. Its base chain goes through 368 and 369 to
                // BindableBase, with a CollectionAdd at each level.
                case 367:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Scheduler.Internal.ReadOnlyObservableCollectionView`1<DevExpress.WinUI.Scheduler.Internal.CellModelBase>"));
                    userType.StaticInitializer = StaticInitializer_367_CellModelCollection;
                    userType.CollectionAdd = VectorAdd_367_CellModelCollection;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 368:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.ObservableCollectionView`1<DevExpress.WinUI.Scheduler.Internal.CellModelBase>"));
                    userType.StaticInitializer = StaticInitializer_368_ReadOnlyObservableCollectionView;
                    userType.CollectionAdd = VectorAdd_368_ReadOnlyObservableCollectionView;
                    xamlType = userType;
                    break;

                case 369:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.Mvvm.BindableBase"));
                    userType.StaticInitializer = StaticInitializer_369_ObservableCollectionView;
                    userType.CollectionAdd = VectorAdd_369_ObservableCollectionView;
                    xamlType = userType;
                    break;

                // Cell-model base with six members.
                case 370:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.Mvvm.BindableBase"));
                    userType.StaticInitializer = StaticInitializer_370_CellModelBase;
                    userType.AddMemberName("DisplayText");
                    userType.AddMemberName("Interval");
                    userType.AddMemberName("Resource");
                    userType.AddMemberName("Column");
                    userType.AddMemberName("Row");
                    userType.AddMemberName("IsSelected");
                    xamlType = userType;
                    break;

                // Appointment-model collection stub, with the same three-level shape as 367.
                case 371:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Scheduler.Internal.ReadOnlyObservableCollectionView`1<DevExpress.WinUI.Scheduler.Internal.AppointmentViewModel>"));
                    userType.StaticInitializer = StaticInitializer_371_AppointmentModelCollection;
                    userType.CollectionAdd = VectorAdd_371_AppointmentModelCollection;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 372:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.ObservableCollectionView`1<DevExpress.WinUI.Scheduler.Internal.AppointmentViewModel>"));
                    userType.StaticInitializer = StaticInitializer_372_ReadOnlyObservableCollectionView;
                    userType.CollectionAdd = VectorAdd_372_ReadOnlyObservableCollectionView;
                    xamlType = userType;
                    break;

                case 373:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.Mvvm.BindableBase"));
                    userType.StaticInitializer = StaticInitializer_373_ObservableCollectionView;
                    userType.CollectionAdd = VectorAdd_373_ObservableCollectionView;
                    xamlType = userType;
                    break;

                case 374:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Scheduler.Internal.SourceObjectContainerViewModel`1<DevExpress.WinUI.Scheduler.ResourceItem>"));
                    userType.StaticInitializer = StaticInitializer_374_ResourceItemViewModel;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 375:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.Mvvm.ViewModelBase"));
                    userType.StaticInitializer = StaticInitializer_375_SourceObjectContainerViewModel;
                    xamlType = userType;
                    break;

                case 376:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Scheduler.Internal.MonthViewVisualDataBase"));
                    userType.StaticInitializer = StaticInitializer_376_MonthViewVisualData;
                    userType.SetIsBindable();
                    xamlType = userType;
                    break;

                case 377:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Scheduler.Internal.DayViewVisualDataBase"));
                    userType.StaticInitializer = StaticInitializer_377_GroupByResourceDayViewVisualData;
                    userType.SetIsBindable();
                    xamlType = userType;
                    break;

                case 378:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Scheduler.Internal.ViewVisualData"));
                    userType.StaticInitializer = StaticInitializer_378_DayViewVisualDataBase;
                    userType.AddMemberName("VerticalOffset");
                    userType.AddMemberName("TimeRulers");
                    userType.AddMemberName("AllDayAreaCellContainers");
                    userType.AddMemberName("HasAllDayAppointments");
                    xamlType = userType;
                    break;

                // Time-ruler container collection stub, based through slot 380 on BindableBase.
                case 379:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.ObservableCollectionView`1<DevExpress.WinUI.Scheduler.Internal.TimeRulersContainerViewModel>"));
                    userType.StaticInitializer = StaticInitializer_379_TimeRulerContainerModelCollection;
                    userType.CollectionAdd = VectorAdd_379_TimeRulerContainerModelCollection;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 380:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.Mvvm.BindableBase"));
                    userType.StaticInitializer = StaticInitializer_380_ObservableCollectionView;
                    userType.CollectionAdd = VectorAdd_380_ObservableCollectionView;
                    xamlType = userType;
                    break;

                // Container view model with an Activator and three members.
                case 381:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.Mvvm.BindableBase"));
                    userType.Activator = Activate_381_TimeRulersContainerViewModel;
                    userType.StaticInitializer = StaticInitializer_381_TimeRulersContainerViewModel;
                    userType.AddMemberName("ItemsCount");
                    userType.AddMemberName("Items");
                    userType.AddMemberName("TimeIndicators");
                    xamlType = userType;
                    break;

                // Templated-collection chain: the stub at 382, TemplatedCollection at 383 with an
                // Activator, TemplatedCollectionBase at 384, and ObservableCollectionView at 385.
                // Slots 387 to 390 repeat it for time indicators.
                case 382:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.TemplatedCollection`1<DevExpress.WinUI.Scheduler.Internal.TimeRulerViewModel>"));
                    userType.StaticInitializer = StaticInitializer_382_TimeRulerModelCollection;
                    userType.CollectionAdd = VectorAdd_382_TimeRulerModelCollection;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 383:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.TemplatedCollectionBase`1<DevExpress.WinUI.Scheduler.Internal.TimeRulerViewModel>"));
                    userType.Activator = Activate_383_TemplatedCollection;
                    userType.StaticInitializer = StaticInitializer_383_TemplatedCollection;
                    userType.CollectionAdd = VectorAdd_383_TemplatedCollection;
                    xamlType = userType;
                    break;

                case 384:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.ObservableCollectionView`1<DevExpress.WinUI.Scheduler.Internal.TimeRulerViewModel>"));
                    userType.StaticInitializer = StaticInitializer_384_TemplatedCollectionBase;
                    userType.CollectionAdd = VectorAdd_384_TemplatedCollectionBase;
                    xamlType = userType;
                    break;

                case 385:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.Mvvm.BindableBase"));
                    userType.StaticInitializer = StaticInitializer_385_ObservableCollectionView;
                    userType.CollectionAdd = VectorAdd_385_ObservableCollectionView;
                    xamlType = userType;
                    break;

                // Time-ruler view model with four members, including Range.
                case 386:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.Mvvm.BindableBase"));
                    userType.StaticInitializer = StaticInitializer_386_TimeRulerViewModel;
                    userType.AddMemberName("ItemsCount");
                    userType.AddMemberName("TimeIndicators");
                    userType.AddMemberName("Items");
                    userType.AddMemberName("Range");
                    xamlType = userType;
                    break;

                case 387:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.TemplatedCollection`1<DevExpress.WinUI.Scheduler.Internal.TimeIndicatorViewModelBase>"));
                    userType.StaticInitializer = StaticInitializer_387_TimeIndicatorModelCollection;
                    userType.CollectionAdd = VectorAdd_387_TimeIndicatorModelCollection;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 388:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.TemplatedCollectionBase`1<DevExpress.WinUI.Scheduler.Internal.TimeIndicatorViewModelBase>"));
                    userType.Activator = Activate_388_TemplatedCollection;
                    userType.StaticInitializer = StaticInitializer_388_TemplatedCollection;
                    userType.CollectionAdd = VectorAdd_388_TemplatedCollection;
                    xamlType = userType;
                    break;

                case 389:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.ObservableCollectionView`1<DevExpress.WinUI.Scheduler.Internal.TimeIndicatorViewModelBase>"));
                    userType.StaticInitializer = StaticInitializer_389_TemplatedCollectionBase;
                    userType.CollectionAdd = VectorAdd_389_TemplatedCollectionBase;
                    xamlType = userType;
                    break;

                case 390:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.Mvvm.BindableBase"));
                    userType.StaticInitializer = StaticInitializer_390_ObservableCollectionView;
                    userType.CollectionAdd = VectorAdd_390_ObservableCollectionView;
                    xamlType = userType;
                    break;

                // Time-indicator view-model base with four members.
                case 391:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.Mvvm.BindableBase"));
                    userType.StaticInitializer = StaticInitializer_391_TimeIndicatorViewModelBase;
                    userType.AddMemberName("DisplayTime");
                    userType.AddMemberName("Position");
                    userType.AddMemberName("IsVisible");
                    userType.AddMemberName("TimeIndicator");
                    xamlType = userType;
                    break;

                // ValueType-based stub for a time-indicator position.
                case 392:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                    userType.StaticInitializer = StaticInitializer_392_TimeIndicatorPosition;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 393:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.ObservableRangeCollection`1<DevExpress.WinUI.Scheduler.Internal.TimeRulerCellViewModel>"));
                    userType.StaticInitializer = StaticInitializer_393_TimeRulerCellModelCollection;
                    userType.CollectionAdd = VectorAdd_393_TimeRulerCellModelCollection;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 394:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Collections.ObjectModel.ObservableCollection`1<DevExpress.WinUI.Scheduler.Internal.TimeRulerCellViewModel>"));
                    userType.Activator = Activate_394_ObservableRangeCollection;
                    userType.StaticInitializer = StaticInitializer_394_ObservableRangeCollection;
                    userType.CollectionAdd = VectorAdd_394_ObservableRangeCollection;
                    xamlType = userType;
                    break;

                case 395:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<DevExpress.WinUI.Scheduler.Internal.TimeRulerCellViewModel>"));
                    userType.Activator = Activate_395_ObservableCollection;
                    userType.StaticInitializer = StaticInitializer_395_ObservableCollection;
                    userType.CollectionAdd = VectorAdd_395_ObservableCollection;
                    xamlType = userType;
                    break;

                case 396:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_396_Collection;
                    userType.StaticInitializer = StaticInitializer_396_Collection;
                    userType.CollectionAdd = VectorAdd_396_Collection;
                    xamlType = userType;
                    break;

                // Time-ruler cell with an Activator and five members.
                case 397:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    userType.Activator = Activate_397_TimeRulerCellViewModel;
                    userType.StaticInitializer = StaticInitializer_397_TimeRulerCellViewModel;
                    userType.AddMemberName("TimeScale");
                    userType.AddMemberName("Time");
                    userType.AddMemberName("DisplayText");
                    userType.AddMemberName("IsHourBoundary");
                    userType.AddMemberName("IsTimeDesignatorBoundary");
                    xamlType = userType;
                    break;

                // ValueType-based stub for a time-span range.
                case 398:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                    userType.StaticInitializer = StaticInitializer_398_TimeSpanRange;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                case 399:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Scheduler.Internal.DayViewVisualDataBase"));
                    userType.StaticInitializer = StaticInitializer_399_DayViewVisualData;
                    userType.SetIsBindable();
                    xamlType = userType;
                    break;

                // Combo box with ten members. FlyoutSettings shares its name with the stub at 401,
                // and the content property is the same DXItemsControl.Items string used by 301.
                case 400:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.DXSelector"));
                    userType.Activator = Activate_400_DXComboBox;
                    userType.StaticInitializer = StaticInitializer_400_DXComboBox;
                    userType.SetContentPropertyName("DevExpress.WinUI.Core.Internal.DXItemsControl.Items");
                    userType.AddMemberName("IsOpen");
                    userType.AddMemberName("SelectedItemTemplate");
                    userType.AddMemberName("SelectedItemsTemplate");
                    userType.AddMemberName("Header");
                    userType.AddMemberName("FlyoutSettings");
                    userType.AddMemberName("ShowPopupFooterButtons");
                    userType.AddMemberName("ClosePopupOnClickMode");
                    userType.AddMemberName("AcceptPopupSelection");
                    userType.AddMemberName("CancelPopupSelection");
                    userType.AddMemberName("ItemsPresenter");
                    userType.SetIsBindable();
                    xamlType = userType;
                    break;

                // Stub based on FlyoutSettingsBase, the entry at 286.
                case 401:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.FlyoutSettingsBase"));
                    userType.StaticInitializer = StaticInitializer_401_FlyoutSettings;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Normal and Cancel from DevExpress.WinUI.Scheduler.Internal, separate from the
                // Editors enum at 308.
                case 402:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                    userType.StaticInitializer = StaticInitializer_402_PopupCloseMode;
                    userType.AddEnumValue("Normal", (global::DevExpress.WinUI.Scheduler.Internal.PopupCloseMode.Normal));
                    userType.AddEnumValue("Cancel", (global::DevExpress.WinUI.Scheduler.Internal.PopupCloseMode.Cancel));
                    xamlType = userType;
                    break;

                // Scheduler list item container, with the same six member names as slot 320.
                case 403:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Scheduler.Internal.SelectableContainerBase"));
                    userType.Activator = Activate_403_DXListViewItemContainer;
                    userType.StaticInitializer = StaticInitializer_403_DXListViewItemContainer;
                    userType.AddMemberName("ShowCheckBoxes");
                    userType.AddMemberName("DisplayMemberPath");
                    userType.AddMemberName("DataItemPath");
                    userType.AddMemberName("AllowUnselect");
                    userType.AddMemberName("AllowSelect");
                    userType.AddMemberName("Owner");
                    userType.SetIsBindable();
                    xamlType = userType;
                    break;

                case 404:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.PointerItemBase"));
                    userType.StaticInitializer = StaticInitializer_404_SelectableContainerBase;
                    userType.AddMemberName("IsSelected");
                    xamlType = userType;
                    break;

                // List-view stub with the DXItemsControl.Items content property.
                case 405:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Core.Internal.DXSelector"));
                    userType.StaticInitializer = StaticInitializer_405_DXListView;
                    userType.SetContentPropertyName("DevExpress.WinUI.Core.Internal.DXItemsControl.Items");
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // DependencyObject-based item view model with an Activator. Slots 407 and 408 name
                // it as their base by its Scheduler.Internal full name.
                case 406:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                    userType.Activator = Activate_406_DXListViewItemViewModelBase;
                    userType.StaticInitializer = StaticInitializer_406_DXListViewItemViewModelBase;
                    userType.AddMemberName("Item");
                    userType.AddMemberName("Owner");
                    userType.AddMemberName("AllowUnselect");
                    userType.AddMemberName("AllowSelect");
                    userType.SetIsBindable();
                    xamlType = userType;
                    break;

                case 407:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Scheduler.Internal.DXListViewItemViewModelBase"));
                    userType.Activator = Activate_407_DXListViewItemViewModel;
                    userType.StaticInitializer = StaticInitializer_407_DXListViewItemViewModel;
                    userType.AddMemberName("IsSelected");
                    userType.SetIsBindable();
                    xamlType = userType;
                    break;

                case 408:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("DevExpress.WinUI.Scheduler.Internal.DXListViewItemViewModelBase"));
                    userType.Activator = Activate_408_DXListViewItemsGroupViewModel;
                    userType.StaticInitializer = StaticInitializer_408_DXListViewItemsGroupViewModel;
                    userType.AddMemberName("ItemsPath");
                    userType.AddMemberName("IsSelected");
                    userType.AddMemberName("GroupStyle");
                    userType.AddMemberName("Items");
                    userType.SetIsBindable();
                    xamlType = userType;
                    break;

                // Null-based stub whose initializer names IEnumerable, with no CollectionAdd.
                case 409:
                    userType = new XamlUserType(this, typeName, type, null);
                    userType.StaticInitializer = StaticInitializer_409_IEnumerable;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

                // Tree node with seven members and an Activator, based directly on
                // DependencyObject.
                case 410:
                    userType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                    userType.Activator = Activate_410_TreeViewNode;
                    userType.StaticInitializer = StaticInitializer_410_TreeViewNode;
                    userType.AddMemberName("Children");
                    userType.AddMemberName("Content");
                    userType.AddMemberName("Depth");
                    userType.AddMemberName("HasChildren");
                    userType.AddMemberName("HasUnrealizedChildren");
                    userType.AddMemberName("IsExpanded");
                    userType.AddMemberName("Parent");
                    userType.SetIsBindable();
                    xamlType = userType;
                    break;

                // Last slot: null base, stub flag and a CollectionAdd, the same shape as slots 158
                // and 327.
                case 411:
                    userType = new XamlUserType(this, typeName, type, null);
                    userType.StaticInitializer = StaticInitializer_411_IList;
                    userType.CollectionAdd = VectorAdd_411_IList;
                    userType.SetIsReturnTypeStub();
                    xamlType = userType;
                    break;

            }
            // Returns the configured entry, or the initial null when typeIndex matched no case
            // label.
            return xamlType;
        }
    }
}
