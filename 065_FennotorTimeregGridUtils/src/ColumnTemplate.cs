/*
 * Holds the settings carried by a shared column template. Apply copies all five onto a grid
 * column, overwriting its title, widths, content template and editor.
 */
using System.Windows;
using Xceed.Wpf.DataGrid;
using ColumnBase = Xceed.Wpf.DataGrid.ColumnBase;

namespace Fennotor.Timereg.GridUtils
{
    internal class ColumnTemplate
    {
        public string Title { get; set; }

        public DataTemplate CellContentTemplate { get; set; }

        public CellEditor CellEditor { get; set; }

        public ColumnWidth MinWidth { get; set; }

        public ColumnWidth Width { get; set; }

        public void Apply(ColumnBase column)
        {
            column.Title = Title;
            // MinWidth is assigned as a double, so the ColumnWidth is cast here.
            column.MinWidth = (double)MinWidth;
            column.Width = Width;
            column.CellContentTemplate = CellContentTemplate;
            column.CellEditor = CellEditor;
        }
    }
}
