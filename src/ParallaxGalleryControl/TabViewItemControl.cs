/*
 * Wraps a button for one TabViewItem: its click is re-raised as Clicked with that item as sender,
 * and ChildContent is shown as the button's content.
 */
using System;
using Windows.UI.Xaml.Controls;

namespace ParallaxGalleryControl
{
    public sealed partial class TabViewItemControl : UserControl
    {
        public TabViewItemControl(TabViewItem item)
        {
            Item = item;
            InitializeComponent();
            // btn is only set by InitializeComponent, so the handler must be attached after it.
            btn.Click += Btn_Click;
        }

        private void Btn_Click(object sender, Windows.UI.Xaml.RoutedEventArgs e)
        {
            // Handlers get the TabViewItem as sender, not the button.
            Clicked?.Invoke(Item, e);
        }

        public event EventHandler<object> Clicked;

        object _content;
        public object ChildContent
        {
            get => _content;
            set
            {
                _content = value;
                btn.Content = value;
            }
        }

        public TabViewItem Item { get; }
    }
}
