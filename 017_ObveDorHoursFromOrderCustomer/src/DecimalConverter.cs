/*
 * Formats decimal values for display in WPF bindings and parses edited text back into decimals.
 * Convert shows zero as empty text and formats other values with a format taken from the binding
 * parameter. ConvertBack reads text in the current culture. Both report errors in a message box.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Controls.Primitives;
using System.Windows.Media.TextFormatting;
using System.Windows.Media.Animation;
using System.ComponentModel;
using System.Globalization;
using Fennotor.Common.Utils;
using System.Windows.Resources;


namespace ObveDorHoursFromOrderCustomer
{
    public class DecimalConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object ovalue, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                decimal d = System.Convert.ToDecimal(ovalue);
                // A null source also lands here, since Convert.ToDecimal(null) returns 0.
                if (d == (decimal)0.0) { return ""; }

                string format = (string)parameter;
                if (String.IsNullOrEmpty(format))
                {
                    format = "0:0.00";
                }

                // The parameter is the body of a composite format item: "0:0.00" becomes
                // "{0:0.00}", so 3.456 displays as "3.46".
                return String.Format("{" + format + "}", d);
            }
            catch (Exception ex)
            {
                MessageBox.Show("DecimalConverter \n" + ex.Message);
                return "";
            }
        }


        public object ConvertBack(object ovalue, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                string svalue = (string)ovalue;
                decimal d = 0.0M;
                // NumberStyles.Any also accepts currency symbols, group separators and exponents.
                // Text that does not parse, including empty text, yields 0.
                if (decimal.TryParse(svalue, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out d))
                {
                    return d;
                }
                else
                {
                    return 0.0M;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("ConvertBack \n" + ex.Message);
                return "";
            }
        }

        #endregion IValueConverter Members

      


    }
}
