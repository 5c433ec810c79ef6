// The library's one example: the host's part only. It starts the library with its hooks, shows the
// settings group read from the JSON file named on the command line, and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using dalnefen.Toolkit14;
using Newtonsoft.Json;
using ParallaxGalleryControl;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;

var group = JsonConvert.DeserializeObject<SetttingsGroup>(File.ReadAllText(args[0]));
Initializer.Run(option =>
{
    option.DefaultSettingsAccessor = new MemorySettings();
    option.NativeHandlerExecutor = (name, e) =>
    {
        Console.WriteLine($"native handler: {name} ({e.SelectedItem?.Key})");
        return Task.FromResult<NativeHandlerInvokeResult>(null);
    };
});
Window.Current.Content = new SettingsUINavigationController(group);
Print(Window.Current.Content);

static void Print(DependencyObject element)
{
    if (element is UIElement { Visibility: Visibility.Collapsed })
        return;
    switch (element)
    {
        case TextBlock text when !string.IsNullOrEmpty(text.Text):
            Console.WriteLine(text.Text);
            break;
        case ToggleSwitch toggle:
            Console.WriteLine($"[{(toggle.IsOn ? "on" : "off")}]");
            break;
        case Button { Content: string content }:
            Console.WriteLine($"<{content}>");
            return;
    }
    for (var i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
        Print(VisualTreeHelper.GetChild(element, i));
}

/// <summary>The host's settings store: values in memory, read and written by the cells.</summary>
class MemorySettings : SettingsAccessor
{
    readonly Dictionary<string, string> _values = new();
    public string GetValue(string key, string defaultValue) => _values.TryGetValue(key, out var v) ? v : defaultValue;
    public string GetValue(string key) => GetValue(key, null);
    public void SetValue(string key, string value) => _values[key] = value;
    public bool GetBool(string key, bool defaultValue = false) => bool.TryParse(GetValue(key), out var b) ? b : defaultValue;
    public int GetInt(string key) => int.TryParse(GetValue(key), out var i) ? i : 0;
    public double GetDouble(string key) => double.TryParse(GetValue(key), out var d) ? d : 0;
}
