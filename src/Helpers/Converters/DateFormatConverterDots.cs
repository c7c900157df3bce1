/*
 * Binding converter that turns a date value into dd.MM.yyyy text, shows DateTime.MinValue as
 * empty, and converts a DateTimeOffset back to its DateTime.
 */
using Microsoft.UI.Xaml.Data;
using System;
using WinRT;

namespace winreg.Helpers.Converters
{
    public class DateFormatConverterDots : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {

            if (value == null)
            {
                return null;
            }

            // Parse throws FormatException on text that is not a date instead of falling back.
            var d = DateTime.Parse(value.ToString());

            if (d == DateTime.MinValue)
            {
                return "";
            }

            return d.ToString("dd.MM.yyyy");
        }
        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            return ((DateTimeOffset)value).DateTime;
        }
    }
}
