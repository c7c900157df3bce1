using System;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Media.Imaging;

namespace winreg.Helpers.Converters
{
    /// <summary>
    /// Shows the check mark image for a selected row: true gives Assets/checked.png, anything else
    /// no image (the source the row buttons toggle by hand in CRHZAnimals).
    /// </summary>
    public class CheckedImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            return (value is bool && (bool)value == true) ? new BitmapImage(new Uri("ms-appx:///Assets/checked.png")) : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// The same check mark for an ImageIcon source.
    /// </summary>
    public class CheckedSourceConverter : CheckedImageConverter
    {
    }
}
