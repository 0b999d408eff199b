/*
 * Declares a factory that builds DataGrid columns for a given object and grid. It is contravariant
 * in T.
 */
using System.Collections.Generic;
using System.Windows.Controls;

namespace Fentedor.Revit.SystemSelectors.Views
{
    public interface IDataGridColumnFactory<in T>
    {
        IEnumerable<DataGridColumn> CreateColumnsFor(T obj, DataGrid dataGrid);
    }
}
