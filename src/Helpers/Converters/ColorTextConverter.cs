/*
 * One-way binding converter that returns the value's string form, or "Black" when the value is
 * null or its text is empty; converting back throws NotSupportedException.
 */
using System;
using Microsoft.UI.Xaml.Data;
using WinRT;

namespace winreg.Helpers.Converters
{
    class ColorTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            if (value == null || string.IsNullOrEmpty(value.ToString()))
            {
                return "Black";
            }
            return value.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotSupportedException();
        }
    }
}
