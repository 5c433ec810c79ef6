/*
 * Builds a Windows XAML user control for one settings item, holding the item in a view model and
 * announcing the finished control through an optional global callback.
 */
namespace ParallaxGalleryControl
{
    public sealed partial class IconCellControl : global::Windows.UI.Xaml.Controls.UserControl, global::System.ComponentModel.INotifyPropertyChanged, ICellUserControl
    {
        public CellViewModel VM;
        /// <summary>
        /// Reads through VM, so replacing VM changes the reported item.
        /// </summary>
        public dalnefen.Toolkit14.SetttingsGroup.Item CellItem => VM._item;
        public IconCellControl(dalnefen.Toolkit14.SetttingsGroup.Item item)
        {
            VM = new CellViewModel();
            VM._item = item;
            this.InitializeComponent();
#pragma warning disable 612,618
            // Runs after InitializeComponent, so the callback receives a fully built control; with
            // no callback registered, nothing happens.
            Initializer.CurrentOption.UIElementPassthrough?.Invoke("UserControlCell", this, new dalnefen.Toolkit14.SetttingsGroupEventArgs { UISource = this, SelectedItem = item });
#pragma warning restore 612,618

        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void IconCellControl_Loaded(object sender, global::Windows.UI.Xaml.RoutedEventArgs e)
        {

        }
    }
}
