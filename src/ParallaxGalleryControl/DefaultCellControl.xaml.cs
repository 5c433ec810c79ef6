using Newtonsoft.Json;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using static ParallaxGalleryControl.DefaultCellControl_f0a49d0a6a66441ee0363a6b9002f8a8XamlApplyExtensions;
using dalnefen.Toolkit14;
using dalnefen.ToolkitRT;

namespace ParallaxGalleryControl
{
}
