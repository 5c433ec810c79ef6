/*
 * Shows an item's choices in a combo box and writes the chosen key back through the configured
 * settings accessor. The constructor builds the view model, loads the XAML and hands the combo and
 * the control to the optional passthrough hook. On first load the entry whose key matches the
 * stored value, or the item's default when no accessor is set, is selected, and only then is the
 * selection handler attached.
 */
using dalnefen.Toolkit14;
using static dalnefen.Toolkit14.SetttingsGroup;
using System;
using System.ComponentModel;
using System.Linq;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;

namespace ParallaxGalleryControl
{
    public sealed partial class MultiValueCellControl : UserControl, INotifyPropertyChanged, ICellUserControl
    {
        public CellViewModel VM;
        public Item CellItem => VM._item;

        public event PropertyChangedEventHandler PropertyChanged;

        public MultiValueCellControl(Item item)
        {
            this.VM = new CellViewModel();
            this.VM._item = item;
            this.InitializeComponent();
            Initializer.CurrentOption.UIElementPassthrough?.Invoke("MultiValueCellControl_ComboBox", combo, new SetttingsGroupEventArgs() { UISource = this, SelectedItem = item });
            Initializer.CurrentOption.UIElementPassthrough?.Invoke("UserControlCell", this, new SetttingsGroupEventArgs() { UISource = this, SelectedItem = item });

            this.Loaded += Control_Loaded;
        }

        private void Control_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again when the control re-enters the visual tree, so the handler
            // detaches itself and runs once.
            Loaded -= Control_Loaded;

            int index = this.GetIndex(VM._item);
            if (index != -1)
            {
                this.combo.SelectedIndex = index;
            }

            // Attaching after setting SelectedIndex keeps the initial selection from being written
            // back as a change.
            this.combo.SelectionChanged += this.ComboBox_SelectionChanged;
        }

        private int GetIndex(Item item)
        {
            // Any other item type yields -1, which leaves the combo unselected.
            if (item.Type == "MultiValue")
            {
                var accessor = Initializer.CurrentOption.DefaultSettingsAccessor;

                if (accessor != null)
                {
                    var value = accessor.GetValue(item.Key, item.DefaultValue);

                    // Matches by key position: a value "b" against keys [a, b, c] gives 1, and a
                    // value with no matching key gives -1.
                    return item.Values.Select(c => c.Key).ToList().IndexOf(value);
                }
                else
                {
                    return item.Values.Select(c => c.Key).ToList().IndexOf(item.DefaultValue);
                }
            }
            return -1;
        }

        public void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the first added entry is used, and only when it is an Item; its Key is stored
            // under the cell item's Key.
            if (e.AddedItems?.FirstOrDefault() is Item chosen)
            {
                var accessor = Initializer.CurrentOption.DefaultSettingsAccessor;
                if (accessor != null)
                {
                    accessor.SetValue(VM._item.Key, chosen.Key);
                }
            }
        }
    }
}
