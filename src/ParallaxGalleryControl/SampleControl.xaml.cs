/*
 * Code-behind for a XAML user control whose constructor only loads its markup-defined content.
 */
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml;

#nullable enable
namespace ParallaxGalleryControl
{
    public sealed partial class SampleControl : UserControl
    {
        public SampleControl()
        {
            this.InitializeComponent();
        }
    }
}
