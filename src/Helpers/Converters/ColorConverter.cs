/*
 * Parses hex color text such as "#80FF0000" into a Windows.UI.Color. An optional leading alpha
 * pair is read first, then the red, green and blue pairs.
 */
using Microsoft.UI.Xaml.Data;
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;

namespace winreg.Helpers.Converters
{
    public class ColorConverter 
    {
        public static Windows.UI.Color ConvertStringToColor(string hex)
        {
            hex = hex.Replace("#", "");
            byte a = 255;
            byte r;
            byte g;
            byte b;

            int start = 0;

            // Only an 8-digit string carries alpha; with 6 digits alpha stays 255. Example:
            // "80FF0000" gives a=128, r=255, g=0, b=0. Text shorter than 6 digits makes Substring
            // throw, and non-hex digits make byte.Parse throw.
            if (hex.Length == 8)
            {
                a = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                start = 2;
            }
            r = byte.Parse(hex.Substring(start, 2), System.Globalization.NumberStyles.HexNumber);
            g = byte.Parse(hex.Substring(start + 2, 2), System.Globalization.NumberStyles.HexNumber);
            b = byte.Parse(hex.Substring(start + 4, 2), System.Globalization.NumberStyles.HexNumber);
            return Windows.UI.Color.FromArgb(a, r, g, b);
        }

    }
}
