// Stand-in for Uno.UI (UWP API), which no registry here serves: Windows.Foundation geometry types, Windows.UI colours,
// Windows.UI.Text font weights, and the one Android enum the build keeps. Not the real framework.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Windows.Foundation
{
    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);

    internal sealed class PointConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string);
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var n = ((string)value).Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(p => double.Parse(p, CultureInfo.InvariantCulture)).ToArray();
            return new Point(n[0], n[1]);
        }
    }

    [TypeConverter(typeof(PointConverter))]
    public struct Point
    {
        public Point(double x, double y) { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
        public override string ToString() => FormattableString.Invariant($"{X},{Y}");
    }

    public struct Size
    {
        public Size(double width, double height) { Width = width; Height = height; }
        public double Width { get; set; }
        public double Height { get; set; }
        public override string ToString() => FormattableString.Invariant($"{Width},{Height}");
    }

    public struct Rect
    {
        public Rect(double x, double y, double width, double height) { X = x; Y = y; Width = width; Height = height; }
        public Rect(Point point, Size size) : this(point.X, point.Y, size.Width, size.Height) { }
        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public override string ToString() => FormattableString.Invariant($"{X},{Y},{Width},{Height}");
    }
}

namespace Windows.UI
{
    /// <summary>"#AARRGGBB", "#RRGGBB" or a name of <see cref="Colors"/>.</summary>
    internal sealed class ColorConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string);
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) => Parse((string)value);

        internal static Color Parse(string s)
        {
            s = s.Trim();
            if (s.StartsWith("#"))
            {
                var hex = s.Substring(1);
                if (hex.Length == 6) hex = "FF" + hex;
                if (hex.Length != 8) throw new FormatException("Cannot read colour '" + s + "'.");
                byte B(int i) => byte.Parse(hex.Substring(i, 2), NumberStyles.HexNumber);
                return Color.FromArgb(B(0), B(2), B(4), B(6));
            }
            var p = typeof(Colors).GetProperty(s, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase)
                ?? throw new FormatException("Unknown colour '" + s + "'.");
            return (Color)p.GetValue(null);
        }
    }

    [TypeConverter(typeof(ColorConverter))]
    public struct Color : IEquatable<Color>
    {
        public byte A;
        public byte R;
        public byte G;
        public byte B;
        public static Color FromArgb(byte a, byte r, byte g, byte b) => new Color { A = a, R = r, G = g, B = b };
        public bool Equals(Color o) => A == o.A && R == o.R && G == o.G && B == o.B;
        public override bool Equals(object obj) => obj is Color c && Equals(c);
        public override int GetHashCode() => HashCode.Combine(A, R, G, B);
        public static bool operator ==(Color a, Color b) => a.Equals(b);
        public static bool operator !=(Color a, Color b) => !a.Equals(b);
        public override string ToString() => $"#{A:X2}{R:X2}{G:X2}{B:X2}";
    }

    /// <summary>
    /// Only these eight colours exist here, whereas the real Colors class has well over a hundred,
    /// so ColorConverter.Parse throws FormatException for any other name, such as "Red".
    /// </summary>
    public static class Colors
    {
        public static Color Black => Color.FromArgb(0xFF, 0x00, 0x00, 0x00);
        public static Color Green => Color.FromArgb(0xFF, 0x00, 0x80, 0x00);
        public static Color LightBlue => Color.FromArgb(0xFF, 0xAD, 0xD8, 0xE6);
        public static Color LightCoral => Color.FromArgb(0xFF, 0xF0, 0x80, 0x80);
        public static Color LightGreen => Color.FromArgb(0xFF, 0x90, 0xEE, 0x90);
        public static Color Silver => Color.FromArgb(0xFF, 0xC0, 0xC0, 0xC0);
        public static Color Transparent => Color.FromArgb(0x00, 0xFF, 0xFF, 0xFF);
        public static Color White => Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF);
    }
}

namespace Windows.UI.Text
{
    /// <summary>A name of <see cref="FontWeights"/> ("Bold") or a number ("700").</summary>
    internal sealed class FontWeightConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string);
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var s = ((string)value).Trim();
            if (ushort.TryParse(s, out var w)) return new FontWeight { Weight = w };
            var p = typeof(FontWeights).GetProperty(s, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase)
                ?? throw new FormatException("Unknown font weight '" + s + "'.");
            return p.GetValue(null);
        }
    }

    [TypeConverter(typeof(FontWeightConverter))]
    public struct FontWeight : IEquatable<FontWeight>
    {
        public ushort Weight;
        public bool Equals(FontWeight o) => Weight == o.Weight;
        public override bool Equals(object obj) => obj is FontWeight f && Equals(f);
        public override int GetHashCode() => Weight;
        public static bool operator ==(FontWeight a, FontWeight b) => a.Equals(b);
        public static bool operator !=(FontWeight a, FontWeight b) => !a.Equals(b);
        public override string ToString() => Weight.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Only Normal, Bold and ExtraBold exist here, whereas the real FontWeights also has Thin,
    /// Light, SemiBold, Black and others; FontWeightConverter rejects those names, though a number
    /// such as "600" still converts.
    /// </summary>
    public static class FontWeights
    {
        public static FontWeight Normal => new FontWeight { Weight = 400 };
        public static FontWeight Bold => new FontWeight { Weight = 700 };
        public static FontWeight ExtraBold => new FontWeight { Weight = 800 };
    }
}

namespace Android.Runtime
{
    /// <summary>Kept for the Android-only wrapping constructors; nothing here uses Java peers.</summary>
    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }
}
