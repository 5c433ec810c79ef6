using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using static ParallaxGalleryControl.ButtonCellControl_799a44c67486f12e43f99e851351871aXamlApplyExtensions;
using dalnefen.Toolkit14;

namespace ParallaxGalleryControl
{
}
