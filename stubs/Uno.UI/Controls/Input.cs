// Stand-in for Uno.UI (UWP API), which no registry here serves: input event arguments and handlers. Nothing delivers
// real input; tests and automation peers create these arguments. Not the real framework.
using System;

namespace Windows.UI.Xaml.Input
{
    [Flags]
    public enum ManipulationModes
    {
        None = 0, TranslateX = 1, TranslateY = 2, TranslateRailsX = 4, TranslateRailsY = 8, Rotate = 16, Scale = 32,
        TranslateInertia = 64, RotateInertia = 128, ScaleInertia = 256, All = 0xFFFF, System = 0x10000
    }

    public sealed class TappedRoutedEventArgs : RoutedEventArgs { public bool Handled { get; set; } }
    public sealed class RightTappedRoutedEventArgs : RoutedEventArgs { public bool Handled { get; set; } }
    public sealed class PointerRoutedEventArgs : RoutedEventArgs { public bool Handled { get; set; } }
    public sealed class ManipulationDeltaRoutedEventArgs : RoutedEventArgs { public bool Handled { get; set; } }

    public delegate void TappedEventHandler(object sender, TappedRoutedEventArgs e);
    public delegate void RightTappedEventHandler(object sender, RightTappedRoutedEventArgs e);
    public delegate void PointerEventHandler(object sender, PointerRoutedEventArgs e);
    public delegate void ManipulationDeltaEventHandler(object sender, ManipulationDeltaRoutedEventArgs e);
}
