/*
 * Base class for the column factories of WPF DataGrids. Subclasses implement CreateColumnsFor and
 * build each column through CreateTextColumn, which pairs a text binding with header and cell
 * styles found in the grid's resources.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Fentedor.Revit.Windows.Converters;

namespace Fentedor.Revit.SystemSelectors.Views
{
    public abstract class DataGridColumnFactory<T> : IDataGridColumnFactory<T>
    {
        public abstract IEnumerable<DataGridColumn> CreateColumnsFor(T obj, DataGrid dataGrid);

        /// <summary>
        /// Each binding gets its own new converter instance, set up with "NA" as its DefaultValue.
        /// A null stringFormat leaves the binding unformatted.
        /// </summary>
        protected Binding CreateBinding(string propertyName, string stringFormat)
        {
            return new Binding(propertyName) 
            { 
                Converter = new NullToDefaultValueConverter() { DefaultValue = "NA" }, 
                StringFormat = stringFormat 
            };
        }

        protected DataGridTextColumn CreateTextColumn(string headerText, string propertyName, DataGrid dataGrid, DataGridLength width, double? minWidth = null, bool isRightAligned = false, string stringFormat = null)
        {
            var column = new DataGridTextColumn()
            {
                Header = headerText,
                Binding = CreateBinding(propertyName, stringFormat),
                Width = width
            };

            if (minWidth.HasValue)
            {
                column.MinWidth = minWidth.Value;
            }

            // FindResource searches from the grid up through its ancestors and the application
            // resources, and it throws if the key is missing. The cast throws if the resource
            // isn't a Style. Both lookups happen once here, so replacing the resource later
            // doesn't restyle this column.
            var headerStyleResourceKey = isRightAligned ? "RightAlignedResultsColumnHeaderStyle" : "ResultsColumnHeaderStyle";
            column.HeaderStyle = (Style)dataGrid.FindResource(headerStyleResourceKey);

            var elementStyleResourceKey = isRightAligned ? "RightAlignedResultsTextCellStyle" : "ResultsTextCellStyle";
            column.ElementStyle = (Style)dataGrid.FindResource(elementStyleResourceKey);

            return column;
        }
    }
}
