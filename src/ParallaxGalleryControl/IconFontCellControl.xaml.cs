/*
 * Adds a parameterless constructor that does no setup: no view model, XAML tree or passthrough
 * call.
 */
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Media;

namespace ParallaxGalleryControl
{
    public sealed partial class IconFontCellControl
    {
        public IconFontCellControl()
        {
        }
    }
}
