/*
 * Provides two XAML value converters. PigsCategoriesConverter turns a one-letter pig category into
 * a label and back. PigRegisterStatusConverter looks up a status code in the list held by the
 * shared AppDataDAO instance.
 */
using Microsoft.UI.Xaml.Data;
using System;
using winreg.Helpers.DAO;

namespace winreg.Helpers.Converters
{
    public class PigsCategoriesConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            if(value == null)
            {
                return "";
            }
            if (string.IsNullOrEmpty(value.ToString()) || value.ToString().Length == 0)
            {
                return "";
            }
            // Text longer than one character is shown as it stands. Only a single letter is
            // mapped, ignoring case, so 'p' and 'P' both give 'Prasnice' and any other letter
            // gives an empty string.
            if (value.ToString().Length > 1)
            {
                return value.ToString();
            }
            switch (value.ToString().ToUpper()){
                case "O":
                    return "Ostatné Ošípané";
                case "P":
                    return "Prasnice";
               default:
                    return "";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            if (string.IsNullOrEmpty(value.ToString()) || value.ToString().Length == 0)
            {
                return "";
            }
            // Keeps only the first character, so 'Prasnice' returns 'P', which undoes Convert for
            // both labels.
            return value.ToString().Substring(0, 1);
        }
    }

    public class PigRegisterStatusConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        { 
            if (value == null || string.IsNullOrEmpty(value.ToString()) || value.ToString().Length == 0)
            {
                return "";
            }
            // A code missing from the list is shown as its own text.
            if (AppDataDAO.Instance.pigRegisterStatusList.ContainsKey(value.ToString()))
            {
                return AppDataDAO.Instance.pigRegisterStatusList[value.ToString()];
            }
            return value.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            if (string.IsNullOrEmpty(value.ToString()) || value.ToString().Length == 0)
            {
                return "";
            }
            return value;
        }
    }
}
