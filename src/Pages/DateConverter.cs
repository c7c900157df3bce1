using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;

namespace winreg.Pages;

internal class DateConverter : IValueConverter
{

    private const string _format = "dd-MM-yy";

    public object Convert(object value, Type targetType, object parameter, string language)
    {
        // Throws if the bound value is not a DateTime.
        return ((DateTime)value).ToString(_format);
    }
    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        var val = value.ToString();
        // Parsing uses DateTime.TryParse with the current culture, not the display format, so
        // "05-03-24" may read as month-first.
        if (DateTime.TryParse(val, out var date))
            return date;
        return value;
    }
}
