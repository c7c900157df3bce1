/*
 * Formats DateTime values as two-digit day-month-year text for XAML bindings and parses such text
 * back, returning the input unchanged when parsing fails.
 */
using System;
using System.Globalization;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;

namespace winreg.Pages;

internal class DateConverter : IValueConverter
{

    private const string _format = "dd-MM-yy";

    public object Convert(object value, Type targetType, object parameter, string language)
    {
        // The value must be a DateTime; null or any other type makes the cast throw.
        return ((DateTime)value).ToString(_format);
    }
    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        var val = value.ToString();
        // Parsing uses the display format, so
        // "05-03-24" reads as day-month-year.
        if (DateTime.TryParseExact(val, _format, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
            return date;
        // Text that doesn't match the format is returned as given, not as a DateTime.
        return value;
    }
}
