/*
 * Multiplies a positive double by the numeric converter parameter and returns NaN for anything
 * else. Converting back is not supported.
 */
using System;
using System.Globalization;
using Windows.UI.Xaml.Data;

namespace ParallaxGalleryControl
{

  public class ScaleConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, string language)
    {
      if (value is double val)
      {
        if (val > 0 && parameter != null)
        {
          // The parameter is parsed with the invariant culture, so "0.5" works in any locale. For
          // example, 200 with "0.5" yields 100, while a non-numeric parameter throws a
          // FormatException.
          var param = double.Parse(parameter.ToString(), CultureInfo.InvariantCulture);
          return val * param;
        }
      }

      return double.NaN;
    }
    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
      throw new NotImplementedException();
    }
  }

}
