using System;
using System.Globalization;
using System.Windows.Data;

namespace CyteDex.GUI
{
    public class ImportStatusDisplayConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var iS = value as ImportStatus;
            if (iS == null) return "-";
            var status = default(string);
            switch ((TransRowStatus)iS.Status)
            {
                case TransRowStatus.Skipped: status = "SKIP"; break;
                case TransRowStatus.Failed: status = "FAIL"; break;
                case TransRowStatus.Imported: status = "OK"; break;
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
