// Stand-in for the WinUI.TableView package, which no registry here serves; compiled into the Linux build only (the
// Windows build references the real package). It holds what the program's FilterHandler classes use: a TableView
// (a ListView whose CollectionView is the view of its items), its columns, and a column filter handler whose base
// filter lets every item through, as no column here carries filter values.
using System.Collections.Generic;
using Microsoft.UI.Xaml.Controls;

namespace WinUI.TableView
{
    public class TableView : ListView
    {
        public IList<object> CollectionView { get { return Items; } }
    }

    public class TableViewColumn
    {
    }

    public class ColumnFilterHandler
    {
        public ColumnFilterHandler(TableView tableView)
        {
            TableView = tableView;
        }

        protected TableView TableView { get; }

        public virtual void ApplyFilter(TableViewColumn column)
        {
        }

        public virtual bool Filter(TableViewColumn column, object item)
        {
            return true;
        }
    }
}
