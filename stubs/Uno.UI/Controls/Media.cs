// Stand-in for Uno.UI (UWP API), which no registry here serves: brushes, font family, transforms, geometries,
// image sources and shapes (values only, nothing is drawn). Not the real framework.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using Windows.Foundation;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Imaging;

namespace Windows.UI.Xaml.Media
{
    /// <summary>A colour string ("#FF191821", "White") becomes a SolidColorBrush.</summary>
    internal sealed class BrushConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string);
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            => new SolidColorBrush(Windows.UI.ColorConverter.Parse((string)value));
    }

    /// <summary>
    /// Opacity, Transform and RelativeTransform, which the platform Brush has, are absent in this
    /// stub, so a brush carries only its own colour or gradient values.
    /// </summary>
    [TypeConverter(typeof(BrushConverter))]
    public class Brush : DependencyObject { }

    [TypeConverter(typeof(BrushConverter))]
    public class SolidColorBrush : Brush
    {
        public static DependencyProperty ColorProperty { get; } = DependencyProperty.Make(nameof(Color), typeof(Color), typeof(SolidColorBrush), null);
        public SolidColorBrush() { }
        public SolidColorBrush(Color color) { Color = color; }
        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
        public override string ToString() => Color.ToString();
    }

    public sealed class GradientStop : DependencyObject
    {
        public static DependencyProperty ColorProperty { get; } = DependencyProperty.Make(nameof(Color), typeof(Color), typeof(GradientStop), null);
        public static DependencyProperty OffsetProperty { get; } = DependencyProperty.Make(nameof(Offset), typeof(double), typeof(GradientStop), 0.0);
        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
        public double Offset { get => (double)GetValue(OffsetProperty); set => SetValue(OffsetProperty, value); }
    }

    public sealed class GradientStopCollection : Collection<GradientStop> { }

    [Portable.Xaml.Markup.ContentProperty(nameof(GradientStops))]
    public sealed class LinearGradientBrush : Brush
    {
        public static DependencyProperty StartPointProperty { get; } = DependencyProperty.Make(nameof(StartPoint), typeof(Point), typeof(LinearGradientBrush), null);
        public static DependencyProperty EndPointProperty { get; } = DependencyProperty.Make(nameof(EndPoint), typeof(Point), typeof(LinearGradientBrush), new Point(1, 1));
        public Point StartPoint { get => (Point)GetValue(StartPointProperty); set => SetValue(StartPointProperty, value); }
        public Point EndPoint { get => (Point)GetValue(EndPointProperty); set => SetValue(EndPointProperty, value); }
        public GradientStopCollection GradientStops { get; } = new();
    }

    internal sealed class FontFamilyConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string);
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) => new FontFamily((string)value);
    }

    [TypeConverter(typeof(FontFamilyConverter))]
    public class FontFamily
    {
        public FontFamily(string familyName) { Source = familyName; }
        public string Source { get; }
        public override string ToString() => Source;
    }

    public abstract class GeneralTransform : DependencyObject { }

    public abstract class Transform : GeneralTransform { }

    public struct Matrix
    {
        public Matrix(double m11, double m12, double m21, double m22, double offsetX, double offsetY)
        {
            M11 = m11; M12 = m12; M21 = m21; M22 = m22; OffsetX = offsetX; OffsetY = offsetY;
        }
        public double M11 { get; set; }
        public double M12 { get; set; }
        public double M21 { get; set; }
        public double M22 { get; set; }
        public double OffsetX { get; set; }
        public double OffsetY { get; set; }
    }

    public sealed class MatrixTransform : Transform
    {
        public static DependencyProperty MatrixProperty { get; } = DependencyProperty.Make(nameof(Matrix), typeof(Matrix), typeof(MatrixTransform), new Matrix(1, 0, 0, 1, 0, 0));
        public Matrix Matrix { get => (Matrix)GetValue(MatrixProperty); set => SetValue(MatrixProperty, value); }
    }

    /// <summary>
    /// Only scale and translate are kept here; the platform CompositeTransform also has Rotation,
    /// SkewX, SkewY, CenterX and CenterY, which cannot be set on this stub.
    /// </summary>
    public sealed class CompositeTransform : Transform
    {
        public static DependencyProperty ScaleXProperty { get; } = DependencyProperty.Make(nameof(ScaleX), typeof(double), typeof(CompositeTransform), 1.0);
        public static DependencyProperty ScaleYProperty { get; } = DependencyProperty.Make(nameof(ScaleY), typeof(double), typeof(CompositeTransform), 1.0);
        public static DependencyProperty TranslateXProperty { get; } = DependencyProperty.Make(nameof(TranslateX), typeof(double), typeof(CompositeTransform), 0.0);
        public static DependencyProperty TranslateYProperty { get; } = DependencyProperty.Make(nameof(TranslateY), typeof(double), typeof(CompositeTransform), 0.0);
        public double ScaleX { get => (double)GetValue(ScaleXProperty); set => SetValue(ScaleXProperty, value); }
        public double ScaleY { get => (double)GetValue(ScaleYProperty); set => SetValue(ScaleYProperty, value); }
        public double TranslateX { get => (double)GetValue(TranslateXProperty); set => SetValue(TranslateXProperty, value); }
        public double TranslateY { get => (double)GetValue(TranslateYProperty); set => SetValue(TranslateYProperty, value); }
    }

    public class Geometry : DependencyObject { }

    public sealed class GeometryCollection : Collection<Geometry> { }

    [Portable.Xaml.Markup.ContentProperty(nameof(Children))]
    public sealed class GeometryGroup : Geometry
    {
        public GeometryCollection Children { get; } = new();
    }

    public sealed class RectangleGeometry : Geometry
    {
        public static DependencyProperty RectProperty { get; } = DependencyProperty.Make(nameof(Rect), typeof(Rect), typeof(RectangleGeometry), null);
        public Rect Rect { get => (Rect)GetValue(RectProperty); set => SetValue(RectProperty, value); }
    }

    public sealed class LineGeometry : Geometry
    {
        public static DependencyProperty StartPointProperty { get; } = DependencyProperty.Make(nameof(StartPoint), typeof(Point), typeof(LineGeometry), null);
        public static DependencyProperty EndPointProperty { get; } = DependencyProperty.Make(nameof(EndPoint), typeof(Point), typeof(LineGeometry), null);
        public Point StartPoint { get => (Point)GetValue(StartPointProperty); set => SetValue(StartPointProperty, value); }
        public Point EndPoint { get => (Point)GetValue(EndPointProperty); set => SetValue(EndPointProperty, value); }
    }

    /// <summary>A URI string becomes a BitmapImage with that UriSource.</summary>
    internal sealed class ImageSourceConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string) || sourceType == typeof(Uri);
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            => new BitmapImage(value as Uri ?? new Uri((string)value, UriKind.RelativeOrAbsolute));
    }

    [TypeConverter(typeof(ImageSourceConverter))]
    public class ImageSource : DependencyObject { }
}

namespace Windows.UI.Xaml.Media.Imaging
{
    public class BitmapSource : ImageSource { }

    [TypeConverter(typeof(ImageSourceConverter))]
    public sealed class BitmapImage : BitmapSource
    {
        public static DependencyProperty UriSourceProperty { get; } = DependencyProperty.Make(nameof(UriSource), typeof(Uri), typeof(BitmapImage), null);
        public BitmapImage() { }
        public BitmapImage(Uri uriSource) { UriSource = uriSource; }
        public Uri UriSource { get => (Uri)GetValue(UriSourceProperty); set => SetValue(UriSourceProperty, value); }
    }
}

namespace Windows.UI.Xaml.Shapes
{
    /// <summary>
    /// Only Fill is kept in this stub; the platform Shape also has Stroke, StrokeThickness and
    /// Stretch.
    /// </summary>
    public abstract class Shape : FrameworkElement
    {
        public static DependencyProperty FillProperty { get; } = DependencyProperty.Make(nameof(Fill), typeof(Brush), typeof(Shape), null);
        public Brush Fill { get => (Brush)GetValue(FillProperty); set => SetValue(FillProperty, value); }
    }

    public sealed class Rectangle : Shape { }
}
