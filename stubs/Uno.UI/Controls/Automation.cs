// Stand-in for Uno.UI (UWP API), which no registry here serves: AutomationProperties and the automation peers that
// tests and the example use as user input (invoke a button, toggle a switch, click or select a list item, submit a
// search, invoke a menu item). Not the real framework.
using System;
using Windows.UI.Xaml.Automation.Peers;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;

namespace Windows.UI.Xaml.Automation
{
    public static class AutomationProperties
    {
        public static DependencyProperty AccessibilityViewProperty { get; } = DependencyProperty.MakeAttached("AccessibilityView", typeof(AccessibilityView), typeof(AutomationProperties), AccessibilityView.Content);
        public static AccessibilityView GetAccessibilityView(DependencyObject element) => (AccessibilityView)element.GetValue(AccessibilityViewProperty);
        public static void SetAccessibilityView(DependencyObject element, AccessibilityView value) => element.SetValue(AccessibilityViewProperty, value);
    }
}

namespace Windows.UI.Xaml.Automation.Peers
{
    public enum AccessibilityView { Raw, Control, Content }

    public abstract class AutomationPeer : DependencyObject { }

    public class FrameworkElementAutomationPeer : AutomationPeer
    {
        public FrameworkElementAutomationPeer(FrameworkElement owner) { Owner = owner ?? throw new ArgumentNullException(nameof(owner)); }
        public UIElement Owner { get; }
    }

    public class ButtonBaseAutomationPeer : FrameworkElementAutomationPeer
    {
        public ButtonBaseAutomationPeer(ButtonBase owner) : base(owner) { }
    }

    public class ButtonAutomationPeer : ButtonBaseAutomationPeer
    {
        public ButtonAutomationPeer(Button owner) : base(owner) { }
        /// <summary>Clicks the button: Click, then its Command.</summary>
        public void Invoke() => ((ButtonBase)Owner).OnClick();
    }

    public enum ToggleState { Off, On, Indeterminate }

    public class ToggleSwitchAutomationPeer : FrameworkElementAutomationPeer
    {
        public ToggleSwitchAutomationPeer(ToggleSwitch owner) : base(owner) { }
        public ToggleState ToggleState => ((ToggleSwitch)Owner).IsOn ? ToggleState.On : ToggleState.Off;
        public void Toggle() { var t = (ToggleSwitch)Owner; if (t.IsEnabled) t.IsOn = !t.IsOn; }
    }

    /// <summary>Peer of an item container: Invoke is a click on the item (ItemClick when enabled), Select selects it.</summary>
    public class SelectorItemAutomationPeer : FrameworkElementAutomationPeer
    {
        public SelectorItemAutomationPeer(SelectorItem owner) : base(owner) { }
        ItemsControl Parent => ItemsControl.ItemsControlFromItemContainer(Owner) ?? throw new InvalidOperationException("The item is in no list.");
        public void Invoke() => Parent.OnContainerInvoked(Owner);
        public void Select() => Parent.OnContainerSelected(Owner);
        public bool IsSelected => Parent is Selector s && s.SelectedIndex >= 0 && s.SelectedIndex == s.IndexFromContainer(Owner);
    }

    public class ListViewItemAutomationPeer : SelectorItemAutomationPeer
    {
        public ListViewItemAutomationPeer(ListViewItem owner) : base(owner) { }
    }

    public class GridViewItemAutomationPeer : SelectorItemAutomationPeer
    {
        public GridViewItemAutomationPeer(GridViewItem owner) : base(owner) { }
    }

    public class ComboBoxItemAutomationPeer : SelectorItemAutomationPeer
    {
        public ComboBoxItemAutomationPeer(ComboBoxItem owner) : base(owner) { }
    }

    public class AutoSuggestBoxAutomationPeer : FrameworkElementAutomationPeer
    {
        public AutoSuggestBoxAutomationPeer(AutoSuggestBox owner) : base(owner) { }
        /// <summary>Submits the box's Text as the query.</summary>
        public void Invoke() => ((AutoSuggestBox)Owner).SubmitQuery(null);
    }

    public class MenuFlyoutItemAutomationPeer : FrameworkElementAutomationPeer
    {
        public MenuFlyoutItemAutomationPeer(MenuFlyoutItem owner) : base(owner) { }
        /// <summary>Closes the menu, raises Click and runs the item's Command.</summary>
        public void Invoke() => ((MenuFlyoutItem)Owner).Invoke();
    }
}
