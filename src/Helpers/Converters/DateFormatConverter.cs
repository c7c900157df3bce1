/*
 * Binding converter that shows a date as day/month/year text and, in reverse, unwraps a
 * DateTimeOffset into its DateTime.
 */
using Microsoft.UI.Xaml.Data;
using System;
using WinRT;
using Windows.Globalization;
using System.ComponentModel.DataAnnotations;

namespace winreg.Helpers.Converters
{
    public class DateFormatConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            if (value == null || string.IsNullOrEmpty(value.ToString()))
            {
                return null;
            }
            DateTime dt = DateTime.MinValue;
            // When the text does not parse, TryParse leaves dt at DateTime.MinValue, so the output
            // is 01/01/0001. The "/" in the format is replaced by the current culture's date
            // separator.
            DateTime.TryParse(value.ToString(), out dt);

            return dt.ToString("dd/MM/yyyy");
        }
        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            // The cast throws for any value that is not a boxed DateTimeOffset, including null.
            return ((DateTimeOffset)value).DateTime;
        }
    }
}
