/*
 * Formats an ImportStatus for display as a short status word, followed by its Description in
 * parentheses when Description is not null.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace EvmeRio.GUI
{
    public class ImportStatusDisplayConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var iS = value as ImportStatus;
            // Null values, and values that are not an ImportStatus, show as a dash.
            if (iS == null) return "-";
            var status = default(string);
            // Codes other than -4, -1 and +1 leave status null, so status 0 with Description "x"
            // yields " (x)".
            switch (iS.Status)
            {
                case -4: status = "SKIP"; break;
                case -1: status = "FAIL"; break;
                case +1: status = "OK"; break;
            }
            if (iS.Description == null) return status;
            return string.Format("{0} ({1})", status, iS.Description);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
