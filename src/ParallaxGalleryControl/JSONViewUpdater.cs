/*
 * Contract with two Update overloads: one takes a JSON string, one a debug flag.
 */
using Newtonsoft.Json;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace ParallaxGalleryControl
{
    public interface JSONViewUpdater
    {
        void Update(string jsonStr);
        void Update(bool debug);
    }

}
