using Microsoft.UI.Xaml.Data;
using System;
using WinRT;

namespace winreg.Helpers.Converters
{
    /// <summary>
    /// Converts a DateTime into a DateTimeOffset for controls; null or MinValue gives null.
    /// </summary>
    class TimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            if (value == null || (DateTime)value == DateTime.MinValue )
            {
                return null;
            }

            DateTime localDateTime = (DateTime)value;
            // DateTimeOffset treats an unspecified Kind as local time, so a local value keeps
            // its clock time with the machine's UTC offset.
            return new DateTimeOffset(localDateTime);
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            if (value == null)
            {
                return null;
            }

            return ((DateTimeOffset)value).DateTime;
        }
    }
}
