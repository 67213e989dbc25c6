using System;
using System.Windows.Data;

namespace EvmeRio.GUI
{
    /// <summary>
    /// One-way converter: Format gets the bound value as {0} and the ConverterParameter as {1}.
    /// </summary>
    public class StringFormatConverter : IValueConverter
    {
        public StringFormatConverter()
        {
        }

        /// <summary>
        /// Initializes a new instance of the StringFormatConverter class with a specified format string
        /// </summary>
        /// <param name="format">The string to use to format the value.</param>
        public StringFormatConverter(string format)
            : this()
        {
            this.Format = format;
        }

        /// <summary>
        /// Gets or sets the string to use to format the value.
        /// </summary>
        public string Format { get; set; }

        #region IValueConverter Members

        /// <summary>
        /// Formats the source value using the Format property.
        /// </summary>
        /// <param name="value">The value to format.</param>
        /// <param name="targetType">The type of the value.</param>
        /// <param name="parameter">An additional value, available to the format string as {1}.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>The formatted value as a string.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Format must be set, or string.Format throws. The culture argument is ignored, so the
            // current thread culture applies. A null parameter formats as empty text. With Format
            // "{0} of {1}", value 3 and parameter 10, the result is "3 of 10".
            return string.Format(this.Format, value, parameter);
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        /// <param name="value">The value to format.</param>
        /// <param name="targetType">The type of the value.</param>
        /// <param name="parameter">The format string to use.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>This converter only supports one way convertions.</returns>
        /// <exception cref="System.NotSupportedException"></exception>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Two-way bindings fail when the target pushes a value back.
            throw new NotSupportedException();
        }

        #endregion
    }
}
