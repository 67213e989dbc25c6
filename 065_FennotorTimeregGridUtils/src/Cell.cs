/*
 * Lets a cell choose its content template by name. Setting the attached Template string looks the
 * name up in SharedColumnTemplates and copies that entry's CellContentTemplate onto the cell.
 */
using System.Windows;
using Xceed.Wpf.DataGrid;

using CellBase = Xceed.Wpf.DataGrid.Cell;

namespace Fennotor.Timereg.GridUtils
{
    public static class Cell
    {
        public static readonly DependencyProperty TemplateProperty = DependencyProperty.RegisterAttached("Template", typeof(string), typeof(Cell),
            new FrameworkPropertyMetadata(null, OnTemplateChanged));

        public static string GetTemplate(DependencyObject d)
        {
            return d.GetValue(TemplateProperty) as string;
        }
        public static void SetTemplate(DependencyObject d, string value)
        {
            d.SetValue(TemplateProperty, value);
        }

        private static void OnTemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Objects that are not Xceed cells store the value but are otherwise left unchanged.
            if (!(d is CellBase cell))
                return;

            var newTemplate = SharedColumnTemplates.GetColumnTemplate(GetTemplate(d));
            cell.ContentTemplate = newTemplate.CellContentTemplate;
        }
    }
}
