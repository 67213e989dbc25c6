/*
 * Maps a bound bool to a WPF Visibility: true gives Visible and false gives Hidden, which keeps
 * the element's layout space instead of collapsing it, and Invert swaps the two.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Fennotor.Common.Utils.WPF.Converters
{
	public class BooleanToVisibilityConverterEx : DependencyObject, IValueConverter
	{
		/// <summary>
		/// Registered as a dependency property, so Invert can be set in XAML or bound.
		/// </summary>
		public static readonly DependencyProperty InvertProperty = 
			System.Windows.DependencyProperty.Register("Invert", typeof(bool), typeof(BooleanToVisibilityConverterEx));

		public bool Invert
		{
			get { return (bool)GetValue(InvertProperty); }
			set { SetValue(InvertProperty, value); }
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			Boolean booleanValue = (Boolean)value;

			if (Invert)
				booleanValue = !booleanValue;

			if (booleanValue)
				return Visibility.Visible;

			return Visibility.Hidden;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
