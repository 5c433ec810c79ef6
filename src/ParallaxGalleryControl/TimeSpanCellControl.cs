/*
 * Shows one settings item as a time span. The constructor wraps the item in a new view model,
 * builds the XAML tree and passes the control to the optional UIElementPassthrough callback. When
 * the control first loads, it parses the item's default value into displayValue.
 */
using System;
using System.ComponentModel;

using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;
using dalnefen.Toolkit14;
using static dalnefen.Toolkit14.SetttingsGroup;


namespace ParallaxGalleryControl
{
    public sealed partial class TimeSpanCellControl : UserControl, INotifyPropertyChanged, ICellUserControl
    {
		public CellViewModel VM;
    public SetttingsGroup.Item CellItem => VM._item;

    public TimeSpanCellControl(SetttingsGroup.Item item)
    {
      VM = new CellViewModel();
      VM._item = item;
      
      
      this.InitializeComponent();
      // This runs before Loaded is hooked, so a callback gets the control before it has loaded.
      Initializer.CurrentOption.UIElementPassthrough?.Invoke("UserControlCell", this, new SetttingsGroupEventArgs {UISource = this, SelectedItem = item });

      this.Loaded += this.Control_Loaded;
    }
    public event PropertyChangedEventHandler PropertyChanged;

    private void Control_Loaded(object sender, RoutedEventArgs e)
    {

      // Unhooking the handler makes the parse run only on the first Loaded, even if the control is
      // later removed and added back.
      this.Loaded -= this.Control_Loaded;

      var value = VM._item.DefaultValue;
      // If any check fails, displayValue keeps its XAML text. For example, "01:30:00" is shown as
      // 01:30:00.
      if (value != null && value.IsNotEmptyItems() && TimeSpan.TryParse(value, out var result))
      {
        displayValue.Text = result.ToString();
      }
    }

  }
}
