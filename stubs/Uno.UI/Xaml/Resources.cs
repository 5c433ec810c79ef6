// Stand-in for Uno.UI (UWP API), which no registry here serves: resource lookup (element and ancestors, application,
// then the stand-in's theme dictionary) and the Uno resource helpers the library calls. Not the real framework.
using System;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Media;

namespace Uno.UI.Xaml
{
    internal static class ResourceLookup
    {
        /// <summary>The resource under <paramref name="key"/> seen from <paramref name="from"/>, or null.</summary>
        internal static object Find(DependencyObject from, object key) => TryFind(from, key, out var v) ? v : null;

        internal static bool TryFind(DependencyObject from, object key, out object value)
        {
            for (var e = from as UIElement; e != null; e = e.VisualParent)
                if (e is FrameworkElement fe && TryGet(fe.Resources, key, out value)) return true;
            return TryFindGlobal(key, out value);
        }

        internal static bool TryFindGlobal(object key, out object value)
            => TryGet(Application.Current.Resources, key, out value) || Uno.UI.GlobalStaticResources.TryGet(key, out value);

        /// <summary>A dictionary, its merged dictionaries, then its theme dictionaries.</summary>
        internal static bool TryGet(ResourceDictionary rd, object key, out object value)
        {
            if (rd.TryGet(key, out value)) return true;
            foreach (var theme in rd.ThemeDictionaries.Values)
                if (theme is ResourceDictionary t && t.TryGet(key, out value)) return true;
            return false;
        }
    }

    /// <summary>Names the assembly whose XAML is parsed (kept for the hand-kept generated code).</summary>
    public class XamlParseContext
    {
        public string AssemblyName { get; set; }
    }

    /// <summary>A resource that ResolveResourceStatic could not find yet; BindingHelper resolves it from the element later.</summary>
    internal sealed class UnresolvedResource : IValueConverter
    {
        internal UnresolvedResource(object key) { Key = key; }
        internal object Key { get; }
        public object Convert(object value, Type targetType, object parameter, string language) => value;
        public object ConvertBack(object value, Type targetType, object parameter, string language) => value;
    }
}

namespace Uno.UI
{
    public sealed class ResourceResolverSingleton
    {
        public static ResourceResolverSingleton Instance { get; } = new();

        /// <summary>Application resources, then the theme; a converter not found yet is resolved from the element later.</summary>
        public object ResolveResourceStatic(object key, Type type, object context)
        {
            if (Uno.UI.Xaml.ResourceLookup.TryFindGlobal(key, out var value)) return value;
            return typeof(IValueConverter).IsAssignableFrom(type) ? new Uno.UI.Xaml.UnresolvedResource(key) : null;
        }
    }

    /// <summary>The stand-in's theme dictionary: plain values for the framework keys the library's XAML names.</summary>
    public static class GlobalStaticResources
    {
        static readonly ResourceDictionary _theme = new();
        static bool _initialized, _stylesRegistered;

        internal static bool TryGet(object key, out object value)
        {
            Initialize();
            RegisterDefaultStyles();
            return _theme.TryGet(key, out value);
        }

        public static void Initialize()
        {
            if (_initialized) return;
            _initialized = true;
            SolidColorBrush Brush(byte a, byte r, byte g, byte b) => new(Color.FromArgb(a, r, g, b));
            _theme["SystemAccentColor"] = Color.FromArgb(0xFF, 0x00, 0x78, 0xD7);
            _theme["ButtonBackground"] = Brush(0x33, 0, 0, 0);
            _theme["ButtonForeground"] = Brush(0xFF, 0, 0, 0);
            _theme["ButtonForegroundDisabled"] = Brush(0x66, 0, 0, 0);
            _theme["ButtonBorderBrush"] = Brush(0, 0, 0, 0);
            _theme["ButtonRevealBackground"] = Brush(0x33, 0, 0, 0);
            _theme["ButtonRevealBackgroundDisabled"] = Brush(0x33, 0, 0, 0);
            _theme["ButtonRevealBorderBrush"] = Brush(0x33, 0, 0, 0);
            _theme["ButtonRevealBorderBrushDisabled"] = Brush(0x33, 0, 0, 0);
            _theme["ButtonBorderThemeThickness"] = new Thickness(2);
            _theme["ButtonRevealBorderThemeThickness"] = new Thickness(1);
            _theme["ButtonPadding"] = new Thickness(8, 5, 8, 6);
            _theme["ContentControlThemeFontFamily"] = new FontFamily("Segoe UI");
            _theme["ControlContentThemeFontSize"] = 14.0;
            _theme["UseSystemFocusVisuals"] = true;
        }

        public static void RegisterDefaultStyles()
        {
            if (_stylesRegistered) return;
            _stylesRegistered = true;
            _theme["NativeDefaultToggleSwitch"] = new Style(typeof(ToggleSwitch));
        }

        /// <summary>Nothing to register: the stand-in has no resource dictionaries addressed by source.</summary>
        public static void RegisterResourceDictionariesBySource() { }
    }
}

namespace Uno.UI.Toolkit
{
    /// <summary>The toolkit part of the theme: it adds no keys that the library's XAML names.</summary>
    public static class GlobalStaticResources
    {
        public static void Initialize() => Uno.UI.GlobalStaticResources.Initialize();
        public static void RegisterDefaultStyles() => Uno.UI.GlobalStaticResources.RegisterDefaultStyles();
        public static void RegisterResourceDictionariesBySource() { }
    }
}
