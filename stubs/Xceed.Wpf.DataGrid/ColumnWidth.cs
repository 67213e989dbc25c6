// Compile/run stand-in for Xceed DataGrid for WPF (Xceed Software's product), written for this project.
using System;
using System.ComponentModel;
using System.Globalization;

namespace Xceed.Wpf.DataGrid
{
    /// <summary>A column width in device-independent pixels, as set from code or XAML ("30").</summary>
    [TypeConverter(typeof(ColumnWidthConverter))]
    public struct ColumnWidth
    {
        public ColumnWidth(double value)
        {
            Value = value;
        }

        public double Value { get; }

        public static explicit operator double(ColumnWidth width) => width.Value;

        public override string ToString() => Value.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>Reads a ColumnWidth from its XAML text: a number.</summary>
    public class ColumnWidthConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            => sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string text)
                return new ColumnWidth(double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture));
            return base.ConvertFrom(context, culture, value);
        }
    }
}
