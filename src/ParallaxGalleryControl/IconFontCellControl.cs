/*
 * Wraps a settings item in a new view model, builds the XAML tree, then offers the finished
 * control to an optional passthrough callback for outside adjustment.
 */
using System.ComponentModel;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Media;

namespace ParallaxGalleryControl
{
    public sealed partial class IconFontCellControl : UserControl, INotifyPropertyChanged, ICellUserControl
    {
        /// <summary>
        /// Reads through VM, so it yields the item only after the constructor assigns VM.
        /// </summary>
        public dalnefen.Toolkit14.SetttingsGroup.Item CellItem => VM._item;//必须实现此属性

        public CellViewModel VM;
        public IconFontCellControl(dalnefen.Toolkit14.SetttingsGroup.Item item)
        {
            VM = new CellViewModel();
            VM._item = item;

            this.InitializeComponent();

            // Runs after InitializeComponent so the callback receives built child elements; ?.
            // skips it when no handler is set.
            Initializer.CurrentOption.UIElementPassthrough?.Invoke("UserControlCell", this, new dalnefen.Toolkit14.SetttingsGroupEventArgs() { UISource = this, SelectedItem = item });

            Loaded += IconFontCellControl_Loaded;
        }

        private void IconFontCellControl_Loaded(object sender, RoutedEventArgs e)
        {

        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
