using System;
using System.Text;
using System.Windows.Data;

namespace CyteDex.GUI
{
    /// <summary>
    ///     Makes an IValueConverter configurable
    /// </summary>
    /// <remarks>
    ///     To use this you must instantiate it and add it to the
    ///     Resources of the window or user control before you
    ///     can use it. Below is an example.
    ///     <example>
    ///         <local:ConfigurableConverter 
    ///                 Converter="{StaticResource myConverter}"
    ///                 x:Key="configurableConverter"
    ///                 Parameter="1234A" />
    ///     </example>
    ///     The configurable converter can be added to the markup as shown below.
    /// </remarks>
    /// <code>
    ///     Binding="{Binding ElementName=grid, 
    ///                       Path=SelectedItem,
    ///                       Converter={StaticResource configurableConverter}}"
    /// </code>
    public class ConfigurableConverter : IValueConverter
    {
        /// <summary>
        /// Gets or sets the parameter.
        /// </summary>
        /// <value>The parameter.</value>
        public Object Parameter { get; set; }

        /// <summary>
        /// Gets or sets the converter.
        /// </summary>
        /// <value>The converter.</value>
        public IValueConverter Converter { get; set; }

        /// <summary>
        /// The parameterless constructor lets XAML create the resource and set Converter and
        /// Parameter as properties afterwards; Converter stays null until it is set.
        /// </summary>
        public ConfigurableConverter() { }

        /// <summary>
        /// When parameter is omitted, null is passed to the wrapped converter on every call.
        /// </summary>
        public ConfigurableConverter(IValueConverter converter, Object parameter = null) : this()
        {
            Converter = converter;
            Parameter = parameter;
        }

        /// <summary>
        /// Modifies the source data before passing it to the target for display in the UI.
        /// </summary>
        /// <param name="value">The source data being passed to the target.</param>
        /// <param name="targetType">The <see cref="T:System.Type" /> of data expected by the target dependency property.</param>
        /// <param name="parameter">An optional parameter to be used in the converter logic.</param>
        /// <param name="culture">The culture of the conversion.</param>
        /// <returns>
        /// The value to be passed to the target dependency property.
        /// </returns>
        public Object Convert(Object value, Type targetType, 
                              Object parameter, System.Globalization.CultureInfo culture)
        {
            // The binding's own ConverterParameter is ignored; the configured Parameter is always
            // passed instead, so a parameter set in markup has no effect on the result.
            return Converter.Convert(value, targetType, Parameter, culture);
        }

        /// <summary>
        /// Modifies the target data before passing it to the source object.  This method is called only in <see cref="F:System.Windows.Data.BindingMode.TwoWay" /> bindings.
        /// </summary>
        /// <param name="value">The target data being passed to the source.</param>
        /// <param name="targetType">The <see cref="T:System.Type" /> of data expected by the source object.</param>
        /// <param name="parameter">An optional parameter to be used in the converter logic.</param>
        /// <param name="culture">The culture of the conversion.</param>
        /// <returns>
        /// The value to be passed to the source object.
        /// </returns>
        public Object ConvertBack(Object value, Type targetType, Object parameter, 
                                  System.Globalization.CultureInfo culture)
        {
            // ConvertBack passes the same configured Parameter as Convert, so both directions of a
            // two-way binding use one argument and the round trip stays consistent.
            return Converter.ConvertBack(value, targetType, Parameter, culture);
        }
    }
}
