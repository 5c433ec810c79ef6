/*
 * Groups four settable values: two callbacks, an integer version and an untyped parameter, each
 * null or zero until assigned.
 */
using System;
using Uno.UI.Toolkit;

namespace ParallaxGalleryControl
{
    public class NavPack
    {
        public Action<Windows.UI.Xaml.Controls.Control> RenderedControl { get; set; }
        public int Version { get; set; }
        public object Param { get; set; }
        public Action<dalnefen.Toolkit14.IHasSetttingsGroup> Callback { get; set; }
    }
}
