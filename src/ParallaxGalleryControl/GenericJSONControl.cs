/*
 * Holds a JSON object parsed from a string and raises PropertyChanged for Item or Debug when
 * either is changed through Update. The string constructor parses before InitializeComponent,
 * then, on the first Loaded event, passes the parsed object to an optional global callback and
 * adds any returned element to placeholder. The parameterless constructor neither parses nor hooks
 * Loaded.
 */
namespace ParallaxGalleryControl
{
    using Newtonsoft.Json.Linq;
    using System;
    using Windows.UI.Xaml.Controls;
    using Windows.UI.Xaml;
    using Windows.UI.Xaml.Data;
    using System.ComponentModel;
    using Windows.UI.Xaml.Media;
    using Uno.UI.Helpers.Xaml;
    using Humanizer;

    [JSONView(UIHint = nameof(GenericJSONControl))]
    public sealed partial class GenericJSONControl : UserControl, INotifyPropertyChangedSystem, INotifyPropertyChanged, JSONViewUpdater
    {
        private JObject _item;
        public JObject Item
        {
            get => _item;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public GenericJSONControl(string item)
        {
            // Runs inside the constructor, so no handler can have subscribed yet and this
            // notification reaches no one.
            Update(item);
            Debug = false;
            InitializeComponent();
            Loaded += ThisControl_Loaded;
        }

        public GenericJSONControl()
        {
            this.InitializeComponent();
        }

        private void ThisControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Detaching first means a later reload never adds a second element.
            Loaded -= ThisControl_Loaded;
            var controlObj = Initializer.CurrentOption.UIElementGettr?.Invoke(new dalnefen.Toolkit14.SetttingsGroup.Item { Key = nameof(GenericJSONControl), RuntimeObj = _item, Type = "UIElement" });
            if (controlObj is not null)
            {
                placeholder.Children.Add(controlObj);
            }
        }

        public void Update(string jsonStr)
        {
            // A null string clears the object instead of being parsed.
            _item = jsonStr is null ? null : SystemExtension.FromJSONObject<JObject>(jsonStr);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Item)));
        }
        public bool Debug { get; private set; }
        /// <summary>
        /// Debug has a private setter, so this overload is the only way outside code can change it.
        /// </summary>
        public void Update(bool debug)
        {
            Debug = debug;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Debug)));
        }
    }
}
