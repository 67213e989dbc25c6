/*
 * A WPF value converter that shows a decimal as formatted text, leaving zero blank, and parses
 * edited text back into a decimal.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Fennotor.Timereg.Key.EmployeeDay
{
    public class DecimalConverter : IValueConverter
    {
        public object Convert(object ovalue, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                var decimalvalue = System.Convert.ToDecimal(ovalue);
                // Zero shows as an empty cell, and ConvertBack turns empty text back into 0, so a
                // round trip keeps the value.
                if (decimalvalue == 0.0M)
                    return "";

                // The parameter is the inside of a format item. The default becomes "{0:0.00}", so
                // 3.456 shows as "3.46". string.Format here uses the current culture, not the
                // culture argument.
                var format = (string) parameter;
                if (string.IsNullOrEmpty(format))
                    format = "0:0.00";
                // Format to 2 decimals
                return string.Format("{" + format + "}", decimalvalue);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("DecimalConverter \n" + ex.Message);            
                return "";
            }        
        }



        public object ConvertBack(object ovalue, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                decimal svalue;
                // Text that does not parse, including empty text, becomes 0 rather than an error.
                if (decimal.TryParse((string) ovalue, NumberStyles.Any, CultureInfo.CurrentCulture, out svalue))
                    return svalue;
                return 0.0M;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("ConvertBack \n" + ex.Message);
                return "";
            }
        }
    }
}
