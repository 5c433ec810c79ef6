/*
 * Maps a bool to a text brush: true gives black and false gives white.
 */
using System;

using Windows.UI.Xaml.Data;
using Windows.UI;
using Windows.UI.Xaml.Media;

namespace ParallaxGalleryControl
{
  public class SelectedTextColorConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, string language)
    {
      if (value is bool flag)
      {
        if (flag)
        {
          return new SolidColorBrush(Colors.Black);
        }
        return new SolidColorBrush(Colors.White);
      }

      // Any non-bool value, including null, yields null instead of a brush.
      return null;
    }
    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
      throw new NotImplementedException();
    }
  }
}
