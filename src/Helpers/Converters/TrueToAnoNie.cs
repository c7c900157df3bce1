/*
 * Maps a boxed true to "Áno" and false, null or any non-bool value to "Nie"; converting back
 * throws NotSupportedException.
 */
using System;
using Microsoft.UI.Xaml.Data;
using WinRT;

namespace winreg.Helpers.Converters
{
    class TrueToAnoNie : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            return (value is bool && (bool)value == true) ? "Áno" : "Nie";

        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotSupportedException();
        }
    }
}
