/*
 * Extension that turns a hex color string into a SolidColorBrush, reading red, green and blue from
 * the first six hex digits and fixing alpha at 200.
 */
using System;
using System.Linq;
using Windows.UI;
using Windows.UI.Xaml.Controls;
using dalnefen.Toolkit14;
using Windows.UI.Xaml.Media;

namespace System
{
    public static partial class SystemExtension
    {
        public static global::Windows.UI.Xaml.Media.Brush ToBrush(this string p)
        {
            var hex = p.Trim('#');
            // Example: "#FF8000" gives r=255, g=128, b=0; digits past six are ignored, and fewer
            // than six make byte.Parse throw FormatException.
            byte r = byte.Parse(new string(hex.Take(2).ToArray()), System.Globalization.NumberStyles.HexNumber);
            byte g = byte.Parse(new string(hex.Skip(2).Take(2).ToArray()), System.Globalization.NumberStyles.HexNumber);
            byte b = byte.Parse(new string(hex.Skip(4).Take(2).ToArray()), System.Globalization.NumberStyles.HexNumber);

            var c = new Color() { A = 200, R = r, G = g, B = b };
            return new SolidColorBrush(c);
        }
    }
}
