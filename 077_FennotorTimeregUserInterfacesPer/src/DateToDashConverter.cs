/*
 * Returns the string "true" when a bound value converts to a date whose year lies outside 1950 to
 * 2100, and "false" otherwise. Null, or a value that will not convert, also gives "false".
 * Conversion back is not supported.
 */
using System;
using System.Windows.Data;

namespace Fennotor.Timereg.UserInterfaces.PeriodLock
{
    public class DateToDashConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                // A failed conversion is swallowed, so it falls through to "false". For example, a
                // year-1900 date gives "true" and a 2020 date gives "false".
                try
                {
                    DateTime date = System.Convert.ToDateTime(value);
                    if (date.Year < 1950 || date.Year > 2100)
                    {
                        return "true";
                    }
                }
                catch (Exception)
                {
                }
            }
            return "false";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
