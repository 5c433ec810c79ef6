using dalnefen.Toolkit14;
using Newtonsoft.Json;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.Foundation;
using dalnefen.ToolkitRT;
using Windows.UI.Xaml.Media;
using static ParallaxGalleryControl.GenericJSON2Control_91a54e1cbf015432b99ee2cd242933a5XamlApplyExtensions;
using Humanizer;

namespace ParallaxGalleryControl
{
}
