/*
 * Shows a JSON object, parsed from a string, inside a placeholder panel whose child element comes
 * from a configured UI factory on the first load. Update(string) parses the payload again, records
 * whether "Button1" has a non-empty value and raises a change notice for Item. Update(bool) does
 * the same for Debug. After loading, and on every layout or size change, it searches the visual
 * tree for buttons tagged with a translatable label, clears each tag and wires Click to raise
 * ButtonClicked with that label.
 */
using dalnefen.Toolkit14;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;

namespace ParallaxGalleryControl
{
    [JSONView(UIHint = "GenericJSON2Control")]
    public sealed partial class GenericJSON2Control : UserControl, System.INotifyPropertyChangedSystem, INotifyPropertyChanged, JSONViewUpdater
    {
        public GenericJSON2Control(string item)
        {
            // This runs before InitializeComponent, so Item and the button flag are set before the
            // visual tree exists, and PropertyChanged has no subscribers yet.
            Update( item );
            Debug = false;
            this.InitializeComponent();
            this.Loaded += ThisControl_Loaded;
            this.LayoutUpdated += GenericJSON2Control_LayoutUpdated;
            this.SizeChanged += GenericJSON2Control_SizeChanged;
        }
        public void Update( string jsonStr )
        {
            // A null string gives a null Item, which makes _hasButton false, so no buttons get
            // wired.
            _item = jsonStr==null ? null : jsonStr.FromJSONObject<JObject>();
            _hasButton = (_item?.GetStringValue( "Button1" )).IsNotEmptyItems();
            PropertyChanged?.Invoke( this, new PropertyChangedEventArgs( "Item" ) );
        }
        private void GenericJSON2Control_SizeChanged( object sender, SizeChangedEventArgs e )
        {
            TryAttachButtonEvents();
        }
        private void GenericJSON2Control_LayoutUpdated( object sender, object e )
        {            
            TryAttachButtonEvents();
        }
        /// <summary>
        /// This constructor is useful for blank JSON control
        /// then use Update() to register the payload value.
        /// </summary>
        public GenericJSON2Control() 
        {
            this.InitializeComponent();
            this.Loaded += ThisControl_Loaded;
            this.LayoutUpdated += GenericJSON2Control_LayoutUpdated;
            this.SizeChanged += GenericJSON2Control_SizeChanged;
        }
        private void ThisControl_Loaded( object sender, RoutedEventArgs e )
        {
            // Unsubscribing means the placeholder content is built once, even if the control is
            // loaded again.
            this.Loaded -= ThisControl_Loaded;
            // The factory gets the object parsed at load time. A later Update does not rebuild
            // this element.
            var ui = Initializer.CurrentOption.UIElementGettr?.Invoke( new SetttingsGroup.Item() { Key= "GenericJSON2Control", RuntimeObj = _item, Type = "UIElement" } );
            if( ui != null )
                placeholder.Children.Add( ui );
            TryAttachButtonEvents();
        }
        private void TryAttachButtonEvents()
        {
            // Runs only when the payload has a non-empty "Button1". It keeps finding buttons
            // tagged with a translatable label until none are left.
            while( _hasButton )
            {
                var btn = this.FindVisualChild<Button>( e=>e.Tag is SetttingsGroup.Translatable );
                if( btn == null )
                    break;

                if ( btn.Tag is SetttingsGroup.Translatable trans )
                {
                    // Clearing the tag ends the loop, because the next search skips this button.
                    // Each button therefore gets one Click handler, although this runs on every
                    // layout pass.
                    btn.Tag = null;
                    btn.Click += ( a, b ) =>
                    {
                        ButtonClicked?.Invoke( this, trans );
                    };
                }
            }
        }
        public object Payload { get; set; }
        public JObject Item => _item;
        JObject _item;
        bool _hasButton;
        public bool Debug { get; private set; }
        /// <summary>
        /// Only Debug changes here. The parsed payload and the wired buttons stay as they are.
        /// </summary>
        public void Update( bool debug )
        {
            Debug = debug;
            PropertyChanged?.Invoke( this, new PropertyChangedEventArgs( "Debug" ) );
        }
        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler<ITranslatable> ButtonClicked;
    }
}
