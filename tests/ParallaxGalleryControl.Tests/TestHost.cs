using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using dalnefen.Toolkit14;
using ParallaxGalleryControl;
using Windows.UI.Core;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

// The library keeps its options, window and throttles in static state, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ParallaxGalleryControl.Tests
{
    /// <summary>The host's part, as an app does it: its settings store, its hooks, the window.</summary>
    public static class TestHost
    {
        public static MemorySettings Settings;
        public static List<(string Name, SetttingsGroupEventArgs Args)> NativeCalls;

        /// <summary>Runs Initializer.Run with fresh hooks; the native executor records each call and answers with result(name).</summary>
        public static void Start(Func<string, SetttingsGroupEventArgs, NativeHandlerInvokeResult> result = null, Action<Initializer.Option> more = null)
        {
            Settings = new MemorySettings();
            NativeCalls = new();
            Initializer.Run(option =>
            {
                option.DefaultSettingsAccessor = Settings;
                option.NativeHandlerExecutor = (name, e) =>
                {
                    NativeCalls.Add((name, e));
                    return Task.FromResult(result?.Invoke(name, e));
                };
                more?.Invoke(option);
            });
        }

        /// <summary>Puts the element on screen and runs what the dispatcher has queued.</summary>
        public static T Show<T>(T element) where T : UIElement
        {
            Window.Current.Content = element;
            Drain();
            return element;
        }

        public static void Drain() => Window.Current.Dispatcher.ProcessEvents(CoreProcessEventsOption.ProcessAllIfPresent);

        /// <summary>Every descendant of type T in tree order.</summary>
        public static IEnumerable<T> All<T>(this DependencyObject root) where T : DependencyObject => ExtInternal.FindVisualChilds<T>(root);

        public static IEnumerable<string> Texts(this DependencyObject root) => root.All<TextBlock>().Where(IsShown).Select(t => t.Text);

        /// <summary>Runs the action under this current culture, then puts the old one back.</summary>
        public static void InCulture(string name, Action action)
        {
            var old = System.Globalization.CultureInfo.CurrentCulture;
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo(name);
            try { action(); }
            finally { System.Globalization.CultureInfo.CurrentCulture = old; }
        }

        /// <summary>True when neither the element nor an ancestor is collapsed.</summary>
        public static bool IsShown(this UIElement element)
        {
            for (DependencyObject e = element; e != null; e = Windows.UI.Xaml.Media.VisualTreeHelper.GetParent(e))
                if (e is UIElement { Visibility: Visibility.Collapsed }) return false;
            return true;
        }
    }

    public class MemorySettings : SettingsAccessor
    {
        public readonly Dictionary<string, string> Values = new();
        public string GetValue(string key, string defaultValue) => Values.TryGetValue(key, out var v) ? v : defaultValue;
        public string GetValue(string key) => GetValue(key, null);
        public void SetValue(string key, string value) => Values[key] = value;
        public bool GetBool(string key, bool defaultValue = false) => bool.TryParse(GetValue(key), out var b) ? b : defaultValue;
        public int GetInt(string key) => int.TryParse(GetValue(key), out var i) ? i : 0;
        public double GetDouble(string key) => double.TryParse(GetValue(key), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var d) ? d : 0;
    }
}
