/*
 * Value converters for XAML bindings: one forwards conversions to delegates supplied at
 * construction, the other turns a string of characters into vector geometry drawn as a grid of
 * 10-unit cells, filled for '1' and outlined for anything else.
 */
using System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Media;

namespace ParallaxGalleryControl
{
    /// <summary>
    /// Lets a binding use lambdas as a converter; the target type and language are not passed on to
    /// the delegates.
    /// </summary>
    public class SimpleConverter : IValueConverter
    {
        private readonly Func<object, object, object> _func;
        private readonly Func<object, object, object> _backfunc;

        /// <summary>
        /// The back delegate is optional and is stored as given.
        /// </summary>
        public SimpleConverter(Func<object, object, object> func, Func<object, object, object> backfunc = null)
        {
            _func = func;
            _backfunc = backfunc;
        }

        public object Convert(object value, Type targetType, object parameter, string language)
        {
            return _func(value, parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            return _backfunc(value, parameter);
        }
    }

    public class ByteToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            if (value is string str)
            {
                // When the parameter is null, the row width falls back to 630.
                double width = parameter?.ToString()?.AsDouble() ?? 630;
                // The option's BitsRenderWidth is tried first; BitsRenderWidthInternal is used
                // only when that yields null.
                double? settingWidth = Initializer.CurrentOption?.BitsRenderWidth?.Invoke() ?? Initializer.CurrentOption?.BitsRenderWidthInternal?.Invoke();
                // A null or non-positive setting compares false here, so the parameter or default
                // width is kept.
                if (settingWidth > 0.0)
                {
                    width = settingWidth.Value;
                }
                var geometryGroup = new GeometryGroup();
                int h = 0;
                int v = 0;
                // Each character takes one 10x10 cell, laid out left to right and then top to
                // bottom; an empty string gives an empty group.
                foreach (var c in str)
                {
                    if (c == '1')
                    {
                        geometryGroup.Children.Add(new RectangleGeometry
                        {
                            Rect = new Windows.Foundation.Rect(new Windows.Foundation.Point(h, v), new Windows.Foundation.Size(10, 10))
                        });
                        h += 10;
                        // Wrapping is checked after placing a cell, so with width 630 cells sit at
                        // 0 to 620 (63 per row), and h = 630 moves to the next row.
                        if (h + 10 > width)
                        {
                            v += 10;
                            h = 0;
                        }
                    }
                    else
                    {
                        // Any character other than '1' is drawn as four lines tracing the cell's
                        // square outline.
                        geometryGroup.Children.Add(new LineGeometry
                        {
                            StartPoint = new Windows.Foundation.Point(h, v),
                            EndPoint = new Windows.Foundation.Point(h + 10, v)
                        });
                        geometryGroup.Children.Add(new LineGeometry
                        {
                            StartPoint = new Windows.Foundation.Point(h, v),
                            EndPoint = new Windows.Foundation.Point(h, v + 10)
                        });
                        geometryGroup.Children.Add(new LineGeometry
                        {
                            StartPoint = new Windows.Foundation.Point(h + 10, v),
                            EndPoint = new Windows.Foundation.Point(h + 10, v + 10)
                        });
                        geometryGroup.Children.Add(new LineGeometry
                        {
                            StartPoint = new Windows.Foundation.Point(h, v + 10),
                            EndPoint = new Windows.Foundation.Point(h + 10, v + 10)
                        });
                        h += 10;
                        if (h + 10 > width)
                        {
                            v += 10;
                            h = 0;
                        }
                    }
                }
                return geometryGroup;
            }
            // Values that are not strings produce no geometry.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            // The cell geometry cannot be turned back into the source string.
            throw new NotSupportedException();
        }
    }
}
