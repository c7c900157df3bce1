// Stand-in for the DataGrid of the CommunityToolkit.WinUI.UI.Controls.DataGrid package (7.x), which no registry here
// serves; compiled into the Linux build only (the Windows build references the real package). It holds only the
// members that the program's code and XAML use, as plain WinUI controls: the grid keeps its columns, items, selection
// and settings and raises its events when the program's code drives it, but it lays out and renders no rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Media;
using CommunityToolkit.WinUI.UI.Controls.Primitives;

namespace CommunityToolkit.WinUI.UI.Controls
{
    public enum DataGridRowDetailsVisibilityMode { Collapsed, Visible, VisibleWhenSelected }
    public enum DataGridSortDirection { Ascending, Descending }
    public enum DataGridClipboardCopyMode { None, ExcludeHeader, IncludeHeader }
    public enum DataGridSelectionMode { Extended, Single }
    public enum DataGridGridLinesVisibility { None, Horizontal, Vertical, All }

    public class DataGrid : Control
    {
        private object selectedItem;

        public DataGrid()
        {
            Columns.CollectionChanged += (s, e) =>
            {
                foreach (DataGridColumn column in Columns) column.OwningGrid = this;
            };
        }

        public ObservableCollection<DataGridColumn> Columns { get; } = new ObservableCollection<DataGridColumn>();
        /// <summary>
        /// ItemsSource, like SelectedItem, is a plain CLR property and not a dependency property. A
        /// XAML Binding can't target it, unlike the toolkit's grid.
        /// </summary>
        public IEnumerable ItemsSource { get; set; }
        public DataGridColumn CurrentColumn { get; set; }
        public DataTemplate RowDetailsTemplate { get; set; }
        public DataGridRowDetailsVisibilityMode RowDetailsVisibilityMode { get; set; } = DataGridRowDetailsVisibilityMode.VisibleWhenSelected;
        public bool AutoGenerateColumns { get; set; } = true;
        public bool IsReadOnly { get; set; }
        public bool CanUserReorderColumns { get; set; } = true;
        public bool CanUserSortColumns { get; set; } = true;
        public DataGridClipboardCopyMode ClipboardCopyMode { get; set; } = DataGridClipboardCopyMode.ExcludeHeader;
        public DataGridSelectionMode SelectionMode { get; set; } = DataGridSelectionMode.Extended;
        public DataGridGridLinesVisibility GridLinesVisibility { get; set; } = DataGridGridLinesVisibility.None;
        public IList SelectedItems { get; } = new List<object>();

        /// <summary>Selecting an item replaces the selection and raises SelectionChanged.</summary>
        public object SelectedItem
        {
            get { return selectedItem; }
            set
            {
                if (Equals(selectedItem, value)) return;
                var removed = new List<object>();
                foreach (var item in SelectedItems) removed.Add(item);
                SelectedItems.Clear();
                if (value != null) SelectedItems.Add(value);
                selectedItem = value;
                SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(removed, value == null ? new List<object>() : new List<object> { value }));
            }
        }

        /// <summary>
        /// Of all these events, only SelectionChanged is ever raised, from the SelectedItem setter.
        /// The real grid also raises LoadingRow as it realizes rows and Sorting when a sortable
        /// header is clicked.
        /// </summary>
        public event EventHandler<DataGridRowEventArgs> LoadingRow;
        public event EventHandler<DataGridRowDetailsEventArgs> LoadingRowDetails;
        public event EventHandler<DataGridColumnEventArgs> Sorting;
        public event EventHandler<DataGridRowClipboardEventArgs> CopyingRowClipboardContent;
        public event EventHandler<EventArgs> CurrentCellChanged;
        public event SelectionChangedEventHandler SelectionChanged;

        /// <summary>Rows are not laid out here, so there is nothing to scroll.</summary>
        public void ScrollIntoView(object item, DataGridColumn column) { }
    }

    public class DataGridColumn : DependencyObject
    {
        internal DataGrid OwningGrid { get; set; }

        public object Header { get; set; }
        public object Tag { get; set; }
        public Style HeaderStyle { get; set; }
        public Visibility Visibility { get; set; }
        public bool CanUserSort { get; set; } = true;
        public bool IsReadOnly { get; set; }
        public DataGridSortDirection? SortDirection { get; set; }

        /// <summary>The column's position among its grid's columns (columns are not reordered here).</summary>
        public int DisplayIndex
        {
            get { return OwningGrid == null ? -1 : OwningGrid.Columns.IndexOf(this); }
        }

        /// <summary>The column of the cell or column header that holds the element, or null.</summary>
        public static DataGridColumn GetColumnContainingElement(FrameworkElement element)
        {
            // This grid creates no cells or column headers, so an element inside it finds neither,
            // and the search runs to the root and gives null. In the toolkit's grid, such an
            // element gives its column.
            for (DependencyObject e = element; e != null; e = VisualTreeHelper.GetParent(e))
            {
                if (e is DataGridCell cell) return cell.OwningColumn;
                if (e is DataGridColumnHeader header) return header.OwningColumn;
            }
            return null;
        }
    }

    public class DataGridBoundColumn : DataGridColumn
    {
        public Binding Binding { get; set; }
    }

    public class DataGridTextColumn : DataGridBoundColumn
    {
    }

    public class DataGridTemplateColumn : DataGridColumn
    {
        public DataTemplate CellTemplate { get; set; }
    }

    public class DataGridRow : Control
    {
    }

    public class DataGridCell : ContentControl
    {
        internal DataGridColumn OwningColumn { get; set; }
    }

    public class DataGridRowEventArgs : EventArgs
    {
        public DataGridRowEventArgs(DataGridRow row) { Row = row; }
        public DataGridRow Row { get; }
    }

    public class DataGridRowDetailsEventArgs : EventArgs
    {
        public DataGridRowDetailsEventArgs(DataGridRow row, FrameworkElement detailsElement)
        {
            Row = row;
            DetailsElement = detailsElement;
        }
        public DataGridRow Row { get; }
        public FrameworkElement DetailsElement { get; }
    }

    public class DataGridColumnEventArgs : EventArgs
    {
        public DataGridColumnEventArgs(DataGridColumn column) { Column = column; }
        public DataGridColumn Column { get; }
    }

    public class DataGridRowClipboardEventArgs : EventArgs
    {
        public DataGridRowClipboardEventArgs(object item) { Item = item; }
        public object Item { get; }
        public List<DataGridClipboardCellContent> ClipboardRowContent { get; } = new List<DataGridClipboardCellContent>();
    }

    public struct DataGridClipboardCellContent
    {
        public DataGridClipboardCellContent(object item, DataGridColumn column, object content)
        {
            Item = item;
            Column = column;
            Content = content;
        }
        public object Item { get; }
        public DataGridColumn Column { get; }
        public object Content { get; }
    }
}

namespace CommunityToolkit.WinUI.UI.Controls.Primitives
{
    public class DataGridColumnHeader : ContentControl
    {
        internal DataGridColumn OwningColumn { get; set; }
    }
}
