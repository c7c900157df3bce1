using System;
using Microsoft.UI;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Media;

namespace winreg.Helpers.Converters
{
    /// <summary>
    /// Colours an animal by its sex as the register stores it: "samec" blue, "samica" red, other
    /// values black.
    /// </summary>
    public class GenderToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            string sex = value as string;
            if (sex == "samec") return new SolidColorBrush(Colors.SteelBlue);
            if (sex == "samica") return new SolidColorBrush(Colors.IndianRed);
            return new SolidColorBrush(Colors.Black);
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// The male sign for "samec", nothing for other values.
    /// </summary>
    public class MaleSymbolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            return (value as string) == "samec" ? "\u2642" : "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// The female sign for "samica", nothing for other values.
    /// </summary>
    public class FemaleSymbolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            return (value as string) == "samica" ? "\u2640" : "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotSupportedException();
        }
    }
}
