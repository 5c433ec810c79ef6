// Stand-in for Uno.UI (UWP API), which no registry here serves: base value types, enums and their XAML string converters. Not the real framework.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Windows.UI.Xaml
{
    public enum Visibility { Visible, Collapsed }
    public enum HorizontalAlignment { Left, Center, Right, Stretch }
    public enum VerticalAlignment { Top, Center, Bottom, Stretch }
    public enum TextAlignment { Center = 0, Left = 1, Start = 1, Right = 2, End = 2, Justify = 3, DetectFromContent = 4 }
    public enum TextWrapping { NoWrap = 1, Wrap = 2, WrapWholeWords = 3 }
    public enum ElementTheme { Default, Light, Dark }
    public enum GridUnitType { Auto, Pixel, Star }

    /// <summary>Parses the comma or space separated numbers XAML writes for Thickness and CornerRadius.</summary>
    internal abstract class NumberListConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is not string s) return base.ConvertFrom(context, culture, value);
            var n = s.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(p => double.Parse(p, CultureInfo.InvariantCulture)).ToArray();
            return n.Length switch
            {
                1 => Make(n[0], n[0], n[0], n[0]),
                2 => Make(n[0], n[1], n[0], n[1]),
                4 => Make(n[0], n[1], n[2], n[3]),
                _ => throw new FormatException("Cannot read '" + s + "'.")
            };
        }
        protected abstract object Make(double a, double b, double c, double d);
    }

    internal sealed class ThicknessConverter : NumberListConverter { protected override object Make(double a, double b, double c, double d) => new Thickness(a, b, c, d); }
    internal sealed class CornerRadiusConverter : NumberListConverter { protected override object Make(double a, double b, double c, double d) => new CornerRadius(a, b, c, d); }

    [TypeConverter(typeof(ThicknessConverter))]
    public struct Thickness : IEquatable<Thickness>
    {
        public Thickness(double uniformLength) : this(uniformLength, uniformLength, uniformLength, uniformLength) { }
        public Thickness(double left, double top, double right, double bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
        public bool Equals(Thickness o) => Left == o.Left && Top == o.Top && Right == o.Right && Bottom == o.Bottom;
        public override bool Equals(object obj) => obj is Thickness t && Equals(t);
        public override int GetHashCode() => HashCode.Combine(Left, Top, Right, Bottom);
        public static bool operator ==(Thickness a, Thickness b) => a.Equals(b);
        public static bool operator !=(Thickness a, Thickness b) => !a.Equals(b);
        public override string ToString() => FormattableString.Invariant($"{Left},{Top},{Right},{Bottom}");
    }

    [TypeConverter(typeof(CornerRadiusConverter))]
    public struct CornerRadius : IEquatable<CornerRadius>
    {
        public CornerRadius(double uniformRadius) : this(uniformRadius, uniformRadius, uniformRadius, uniformRadius) { }
        public CornerRadius(double topLeft, double topRight, double bottomRight, double bottomLeft)
        {
            TopLeft = topLeft; TopRight = topRight; BottomRight = bottomRight; BottomLeft = bottomLeft;
        }
        public double TopLeft { get; set; }
        public double TopRight { get; set; }
        public double BottomRight { get; set; }
        public double BottomLeft { get; set; }
        public bool Equals(CornerRadius o) => TopLeft == o.TopLeft && TopRight == o.TopRight && BottomRight == o.BottomRight && BottomLeft == o.BottomLeft;
        public override bool Equals(object obj) => obj is CornerRadius c && Equals(c);
        public override int GetHashCode() => HashCode.Combine(TopLeft, TopRight, BottomRight, BottomLeft);
        public static bool operator ==(CornerRadius a, CornerRadius b) => a.Equals(b);
        public static bool operator !=(CornerRadius a, CornerRadius b) => !a.Equals(b);
        public override string ToString() => FormattableString.Invariant($"{TopLeft},{TopRight},{BottomRight},{BottomLeft}");
    }

    internal sealed class GridLengthConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is not string s) return base.ConvertFrom(context, culture, value);
            s = s.Trim();
            if (s.Equals("Auto", StringComparison.OrdinalIgnoreCase)) return GridLength.Auto;
            if (s.EndsWith("*"))
                return new GridLength(s.Length == 1 ? 1 : double.Parse(s[..^1], CultureInfo.InvariantCulture), GridUnitType.Star);
            return new GridLength(double.Parse(s, CultureInfo.InvariantCulture));
        }
    }

    [TypeConverter(typeof(GridLengthConverter))]
    public struct GridLength : IEquatable<GridLength>
    {
        public GridLength(double pixels) : this(pixels, GridUnitType.Pixel) { }
        public GridLength(double value, GridUnitType type) { Value = value; GridUnitType = type; }
        public static GridLength Auto => new GridLength(1, GridUnitType.Auto);
        public double Value { get; }
        public GridUnitType GridUnitType { get; }
        public bool IsAuto => GridUnitType == GridUnitType.Auto;
        public bool IsStar => GridUnitType == GridUnitType.Star;
        public bool IsAbsolute => GridUnitType == GridUnitType.Pixel;
        public bool Equals(GridLength o) => Value == o.Value && GridUnitType == o.GridUnitType;
        public override bool Equals(object obj) => obj is GridLength g && Equals(g);
        public override int GetHashCode() => HashCode.Combine(Value, GridUnitType);
        public static bool operator ==(GridLength a, GridLength b) => a.Equals(b);
        public static bool operator !=(GridLength a, GridLength b) => !a.Equals(b);
        public override string ToString() => IsAuto ? "Auto" : IsStar ? FormattableString.Invariant($"{Value}*") : Value.ToString(CultureInfo.InvariantCulture);
    }
}

namespace Windows.UI.Xaml.Controls
{
    public enum Orientation { Vertical, Horizontal }
    public enum ScrollMode { Disabled, Enabled, Auto }
    public enum ScrollBarVisibility { Disabled, Auto, Hidden, Visible }
}
