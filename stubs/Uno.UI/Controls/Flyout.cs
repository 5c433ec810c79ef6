// Stand-in for Uno.UI (UWP API), which no registry here serves: MenuFlyout and its items. ShowAt opens the menu in a
// Popup (listed in Popup.OpenPopups until it closes); invoking an item raises Click, runs Command and closes the menu.
// Not the real framework.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Windows.UI.Xaml.Controls.Primitives;

namespace Windows.UI.Xaml.Controls.Primitives
{
    [Portable.Xaml.Markup.ContentProperty(nameof(Child))]
    public sealed class Popup : FrameworkElement
    {
        /// <summary>
        /// Every Popup whose IsOpen is true is listed here in the order it opened; the list belongs
        /// to this stub, while the real framework reports open popups through
        /// VisualTreeHelper.GetOpenPopups.
        /// </summary>
        internal static readonly List<Popup> OpenPopups = new();
        public static DependencyProperty ChildProperty { get; } = DependencyProperty.Make(nameof(Child), typeof(UIElement), typeof(Popup), null, false,
            (d, e) => { var p = (Popup)d; p.RemoveVisualChild((UIElement)e.OldValue); p.AddVisualChild((UIElement)e.NewValue); });
        public static DependencyProperty IsOpenProperty { get; } = DependencyProperty.Make(nameof(IsOpen), typeof(bool), typeof(Popup), false, false,
            (d, e) => { if ((bool)e.NewValue) OpenPopups.Add((Popup)d); else OpenPopups.Remove((Popup)d); });
        public UIElement Child { get => (UIElement)GetValue(ChildProperty); set => SetValue(ChildProperty, value); }
        public bool IsOpen { get => (bool)GetValue(IsOpenProperty); set => SetValue(IsOpenProperty, value); }
    }

    public abstract class FlyoutBase : DependencyObject
    {
        Popup _popup;
        public bool IsOpen => _popup != null;
        public FrameworkElement Target { get; private set; }
        public event EventHandler<object> Opened;
        public event EventHandler<object> Closed;

        internal abstract UIElement CreatePresenter();
        internal virtual void ReleasePresenter(UIElement presenter) { }

        public void ShowAt(FrameworkElement placementTarget)
        {
            if (IsOpen) Hide();
            // Target is only recorded and gives the popup no position, whereas the real flyout
            // places its popup relative to the target.
            Target = placementTarget;
            _popup = new Popup { Child = CreatePresenter() };
            _popup.IsOpen = true;
            Opened?.Invoke(this, null);
        }

        public void Hide()
        {
            if (_popup == null) return;
            var popup = _popup;
            _popup = null;
            popup.IsOpen = false;
            ReleasePresenter(popup.Child);
            popup.Child = null;
            Closed?.Invoke(this, null);
        }
    }
}

namespace Windows.UI.Xaml.Controls
{
    [Portable.Xaml.Markup.ContentProperty(nameof(Items))]
    public class MenuFlyout : FlyoutBase
    {
        public IList<MenuFlyoutItemBase> Items { get; } = new ObservableCollection<MenuFlyoutItemBase>();

        internal override UIElement CreatePresenter()
        {
            foreach (var i in Items) i.Menu = this;
            return new MenuFlyoutPresenter { ItemsSource = Items };
        }

        internal override void ReleasePresenter(UIElement presenter) => ((MenuFlyoutPresenter)presenter).ItemsSource = null;
    }

    /// <summary>Shows an open menu's items (its Items, as their own containers).</summary>
    public sealed class MenuFlyoutPresenter : ItemsControl { }

    public class MenuFlyoutItemBase : Control
    {
        internal MenuFlyout Menu;
    }

    public class MenuFlyoutItem : MenuFlyoutItemBase
    {
        public static DependencyProperty TextProperty { get; } = DependencyProperty.Make(nameof(Text), typeof(string), typeof(MenuFlyoutItem), "");
        public static DependencyProperty CommandProperty { get; } = DependencyProperty.Make(nameof(Command), typeof(ICommand), typeof(MenuFlyoutItem), null);
        public static DependencyProperty CommandParameterProperty { get; } = DependencyProperty.Make(nameof(CommandParameter), typeof(object), typeof(MenuFlyoutItem), null);
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        public event RoutedEventHandler Click;

        internal void Invoke()
        {
            if (!IsEnabled) return;
            Menu?.Hide();
            Click?.Invoke(this, new RoutedEventArgs(this));
            var cmd = Command;
            if (cmd != null && cmd.CanExecute(CommandParameter)) cmd.Execute(CommandParameter);
        }
    }
}
