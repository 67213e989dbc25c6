/*
 * Configures a grid column from a name. Setting the attached Template string looks up the shared
 * column template with that name and applies it to the column.
 */
using System.Windows;
using Xceed.Wpf.DataGrid;
using ColumnBase = Xceed.Wpf.DataGrid.ColumnBase;

namespace Fennotor.Timereg.GridUtils
{
    public static class Column
    {
        public static readonly DependencyProperty TemplateProperty = DependencyProperty.RegisterAttached("Template", typeof(string), typeof(Column),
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
            // On a non-column the name is stored but nothing is applied. On a column, each setting
            // of the looked-up template replaces the column's own value.
            if (!(d is ColumnBase column))
                return;

            var newTemplate = SharedColumnTemplates.GetColumnTemplate(GetTemplate(d));

            newTemplate.Apply(column);
        }
    }
}
