using ParallaxGalleryControl;
using Windows.UI.Xaml.Controls;

namespace dalnefen.Toolkit14
{
    /// <summary>
    /// The TextBox cell: the item's label over a text box. The text is read like a toggle's state
    /// (the edit group's RuntimeSettings, else the settings accessor, else DefaultValue) and each
    /// change is written back to the same place.
    /// </summary>
    public sealed class InputCellControl : UserControl, ICellUserControl
    {
        public SetttingsGroup.Item CellItem { get; }
        public TextBox TextBox { get; }

        public InputCellControl(SetttingsGroup.Item item)
        {
            CellItem = item;
            TextBox = new TextBox { PlaceholderText = item.PlaceHolder?.Translate() ?? string.Empty, Text = ReadValue() ?? string.Empty };
            TextBox.TextChanged += (s, e) => WriteValue(TextBox.Text);
            var panel = new StackPanel();
            panel.Children.Add(new TextBlock { Text = item.Translate() });
            panel.Children.Add(TextBox);
            Content = panel;
            Initializer.CurrentOption.UIElementPassthrough?.Invoke("UserControlCell", this, new SetttingsGroupEventArgs { UISource = this, SelectedItem = item });
        }

        string ReadValue()
        {
            if (SettingsViewController.EditGroup?.RuntimeSettings is { } runtimeSettings)
            {
                return runtimeSettings.TryGetValue(CellItem.Key, out var value) ? value : CellItem.DefaultValue;
            }
            if (Initializer.CurrentOption.DefaultSettingsAccessor is { } accessor)
            {
                return accessor.GetValue(CellItem.Key, CellItem.DefaultValue);
            }
            return CellItem.DefaultValue;
        }

        void WriteValue(string value)
        {
            if (SettingsViewController.EditGroup?.RuntimeSettings is { } runtimeSettings)
            {
                runtimeSettings[CellItem.Key] = value;
            }
            else
            {
                Initializer.CurrentOption.DefaultSettingsAccessor?.SetValue(CellItem.Key, value);
            }
        }
    }
}
