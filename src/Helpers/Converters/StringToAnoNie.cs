/*
 * Maps the string "1" to "Áno" and every other value to "Nie", including null, "0" and the number
 * 1; converting back is not supported.
 */
using System;
using Microsoft.UI.Xaml.Data;
using WinRT;

namespace winreg.Helpers.Converters
{
    class StringToAnoNie : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
           
                return (value is string && (string)value == "1") ? "Áno" : "Nie";
          

        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotSupportedException();
        }
    }
}
