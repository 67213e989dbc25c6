/*
 * Two one-way WPF converters that turn values into Norwegian display text. AppliesTo becomes
 * "Alle" or "Ansatt", and the lock-status bool becomes "Åpen" or "Låst". ConvertBack throws in
 * both, so they work only in one-way bindings.
 */
using System;
using System.Windows.Data;

namespace Fennotor.Timereg.UserInterfaces.PeriodLock
{
    /// <summary>
    /// Converter between AppliesTo enum value and display value.
    /// </summary>
    public class AppliesToDisplayValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The unboxing cast throws for null or for a value that is not AppliesTo. Any enum
            // member other than the two handled here also throws, so each new AppliesTo member
            // needs its own case.
            switch ((AppliesTo)value)
            {
                case AppliesTo.Global:
                    return "Alle";
                case AppliesTo.Employee:
                    return "Ansatt";
                default:
                    throw new Exception("An attempt was made to convert an unknown AppliedTo - this should never happen.");
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Converter between PeriodLock Status bool value and display value.
    /// </summary>
    public class PeriodLockStatusDisplayValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // false maps to open and true to locked; a null value makes the unboxing cast throw.
            if (!(bool)value)
            {
                return "Åpen";
            }
            else
            {
                return "Låst";
            }

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
