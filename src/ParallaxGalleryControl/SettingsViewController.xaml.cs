/*
 * Page that shows one SetttingsGroup and turns taps on its entries into selection events, toggle
 * flips or native handler calls. The group constructor or OnNavigatedTo passes the group to Init,
 * which picks what is visible: a flat list of all items for edit-style groups, a grouped custom
 * section when the CustomGroup flag is on, or the grouped cvs source otherwise. Clicks from list
 * items and from item buttons both end in ItemClicked, which decides by the item's Type. A right
 * tap sets a flag so the click that follows is ignored. The static EditGroup is shared by all
 * instances and is rewritten by each Init.
 */
using dalnefen.Toolkit14;
using System;
using System.Collections.Generic;
using System.Linq;
using static System.SystemExtension;
using System.Threading.Tasks;
using Windows.UI.Core;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;

namespace ParallaxGalleryControl
{
    public sealed partial class SettingsViewController : Page, IHasSetttingsGroup, IReloadData
    {
        /// <summary>
        /// Only replaces the stored group; the lists keep showing the old data until
        /// ReloadDataAsync rebuilds them from it.
        /// </summary>
        public void UpdateGroupData(SetttingsGroup group)
        {
            this._group = group;
        }

        /// <summary>
        /// Static, so one value serves all pages: Init sets it to the group when that group is
        /// edit-style and to null otherwise, and ItemClicked passes it along with non-page entries.
        /// </summary>
        public static SetttingsGroup EditGroup { get; set; }
        /// <summary>
        /// Read only in the constructor, so changing it affects pages created afterwards, not ones
        /// already built.
        /// </summary>
        public static bool AutoFocus = false;
        public static TimeSpan AutoFocusDelay = TimeSpan.FromSeconds(1);

        SetttingsGroup _group;
        public SetttingsGroup Group => this._group;
        public Action<SetttingsGroup> GroupCallback { set; get; } = null;
        /// <summary>
        /// Set by a right tap so the Click that follows on the same button is swallowed once; it
        /// stays set until Btn_Click clears it.
        /// </summary>
        bool _rightClicked = false;
        /// <summary>
        /// First list cell container found by List_SizeChanged; Loaded hands it to RenderedControl
        /// again when it is already set.
        /// </summary>
        Control DefaultFocusItem = null;
        NavPack _navPack;
        public SettingsViewController()
        {
            this.InitializeComponent();
            this.Loaded += SettingsViewController_Loaded;
            this.Unloaded += SettingsViewController_Unloaded;
            if (AutoFocus)
            {
                this.customGroupSectionList.SizeChanged += List_SizeChanged;
                this.list.SizeChanged += List_SizeChanged;
                this.list2.SizeChanged += List_SizeChanged;
                this.list3.SizeChanged += List_SizeChanged;
            }
        }

        /// <summary>
        /// Acts only on this.list, and only once it has a positive width. It finds the first
        /// UserControl implementing ICellUserControl, maps its CellItem back to the list container,
        /// stores that as DefaultFocusItem, and after AutoFocusDelay passes it to the NavPack's
        /// RenderedControl. Task.Run waits off the UI thread, so Dispatcher.RunAsync brings the
        /// call back to it; the call is skipped when no NavPack was stored.
        /// </summary>
        private void List_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (e.NewSize.Width > 0)
            {
                if (sender is Control control)
                {
                    if (control.RenderSize.Width > 0 && control == this.list)
                    {
                        var cuc = control.FindVisualChild<UserControl, ICellUserControl>() as ICellUserControl;
                        if (cuc != null)
                        {
                            var container = this.list.ContainerFromItem(cuc.CellItem) as Control;
                            if (container != null)
                            {
                                this.DefaultFocusItem = container;
                                Task.Run(async () =>
                                {
                                    await Task.Delay(AutoFocusDelay);
                                    _ = this.Dispatcher.RunAsync(CoreDispatcherPriority.Low, () =>
                                    {
                                        this._navPack?.RenderedControl?.Invoke(container);
                                    });
                                });
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When List_SizeChanged has already found a default control, repeats its delayed hand-off
        /// to RenderedControl.
        /// </summary>
        private void SettingsViewController_Loaded(object sender, RoutedEventArgs e)
        {
            if (DefaultFocusItem != null)
            {
                Task.Run(async () =>
                {
                    await Task.Delay(AutoFocusDelay);
                    _ = this.Dispatcher.RunAsync(CoreDispatcherPriority.Low, () =>
                    {
                        this._navPack?.RenderedControl?.Invoke(DefaultFocusItem);
                    });
                });
            }
            // Pages with Version 2 or higher keep their own background; older ones follow the
            // app's page brush and its later changes. Each Loaded adds the BrushChanged handler,
            // and Unloaded removes it.
            if (this.Version < 2)
            {
                this.Background = Initializer.CurrentOption.PageBrush?.Invoke();
                if (Initializer.CurrentOption.EventHub != null)
                {
                    Initializer.CurrentOption.EventHub.BrushChanged += OnBrushChanged;
                }
            }
        }
        /// <summary>
        /// Re-reads the brush on each hub notification; a null PageBrush leaves Background null.
        /// </summary>
        void OnBrushChanged(object a, EventArgs b)
        {
            this.Background = Initializer.CurrentOption.PageBrush?.Invoke();
        }
        /// <summary>
        /// Detaches on every unload, including pages with Version 2 or higher where Loaded attached
        /// nothing.
        /// </summary>
        private void SettingsViewController_Unloaded(object sender, RoutedEventArgs e)
        {
            if (Initializer.CurrentOption.EventHub != null)
            {
                Initializer.CurrentOption.EventHub.BrushChanged -= OnBrushChanged;
            }
        }

        /// <summary>
        /// Click path for item buttons, whose DataContext carries the item. It calls ItemClicked
        /// with the button as fe, so the toggle or handler is searched inside that button instead
        /// of a list container. A click right after a right tap is dropped and clears the flag.
        /// </summary>
        private void Btn_Click(object sender, RoutedEventArgs e)
        {
            if (this._rightClicked == true)
            {
                this._rightClicked = false;
                return;
            }

            if (sender is FrameworkElement fe)
            {
                if (fe.DataContext is SetttingsGroup.Item item)
                {
                    this.ItemClicked(item, null, fe);
                    return;
                }
            }
        }

        /// <summary>
        /// True only when Platform is exactly "Droid"; btn_Loaded checks the separate IsDroidTV
        /// option instead.
        /// </summary>
        public bool IsAndroidTV { get => Initializer.CurrentOption.Platform == "Droid"; }

        /// <summary>
        /// Loaded handlers for elements shown only on, or only off, that platform; visibility is
        /// set once per load.
        /// </summary>
        private void IsAndroidTV_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is UIElement ue)
            {
                ue.Visibility = this.IsAndroidTV ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        private void IsNotAndroidTV_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is UIElement ue)
            {
                ue.Visibility = !this.IsAndroidTV ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// On Droid TV, makes the button focusable by remote and draws a 3-unit white border while
        /// it holds focus, removing it when focus leaves.
        /// </summary>
        private void btn_Loaded(object sender, RoutedEventArgs e)
        {
            if (Initializer.CurrentOption.IsDroidTV == true)
            {
                if (sender is Button btn)
                {
                    btn.Focusable = true;
                    btn.FocusableInTouchMode = true;
                    btn.FocusChange += (a, b) =>
                    {
                        if (b.HasFocus)
                        {
                            btn.BorderBrush = new Windows.UI.Xaml.Media.SolidColorBrush(Windows.UI.Colors.White);
                            btn.BorderThickness = new Thickness(3);
                        }
                        else
                        {
                            btn.BorderBrush = null;
                            btn.BorderThickness = new Thickness(0);
                        }
                    };
                }
            }
        }

        /// <summary>
        /// Runs the parameterless constructor first, so the lists exist and the AutoFocus hooks are
        /// attached before Init fills them.
        /// </summary>
        public SettingsViewController(SetttingsGroup group) : this()
        {
            this.Init(group);
        }

        /// <summary>
        /// Shared by the group constructor and OnNavigatedTo. It ensures Settings is a non-null
        /// list, so the later Select and SelectMany calls still work on an empty group.
        /// </summary>
        private void Init(SetttingsGroup group)
        {
            this._group = group;
            if (this._group.Settings == null)
            {
                this._group.Settings = new List<SetttingsGroup.Setting>();
            }
            // Edit-style test: a Key ending in "Edit" or "Modify", a Key equal to "OpenURL", or a
            // Type starting with "NoneList". A null Key skips the whole test, so a group with Key
            // null and Type "NoneList" still gets EditGroup null.
            if (group.Key != null && (
                (group.Key.EndsWith("Edit") ||
                 group.Key.EndsWith("Modify") ||
                 group.Key == "OpenURL"
                 ) ||
                (group.Type.IsNotEmptyItems() && group.Type.StartsWith("NoneList"))
                ))
            {
                EditGroup = group;

                // Except on Xbox, edit-style groups hide the grouped list and show all items flat:
                // settings holding 2 and 3 items become one array of 5. "NoneListSV" types feed
                // list2 and show list2sv; any other edit-style group uses list3.
                if (Initializer.CurrentOption.Platform != "XboxEdition")
                {
                    this.list.IsItemClickEnabled = false;
                    this.list.SelectionMode = ListViewSelectionMode.None;
                    this.list.Visibility = Visibility.Collapsed;
                    if ((group.Type.IsNotEmptyItems() && group.Type.StartsWith("NoneListSV")))
                    {
                        this.list2sv.Visibility = Visibility.Visible;
                        this.list2.ItemsSource = this._group.Settings.SelectMany(c => c.Items).ToArray();
                    }
                    else
                    {
                        this.list3.Visibility = Visibility.Visible;
                        this.list3.ItemsSource = this._group.Settings.SelectMany(c => c.Items).ToArray();
                    }
                }
            }
            else
            {
                EditGroup = null;
            }
            // One GroupedItem2 per setting, used by the grouped views.
            var groups2 = _group.Settings.Select(c => new GroupedItem2(c)).ToArray();
            // The group's own CustomGroup flag is checked with a delegate that reads the app-wide
            // RuntimeFlags. When the flag is on, it overrides the choice above by hiding list,
            // list3 and list2sv and showing the custom section.
            if (this._group.IsRuntimeFlagOn("CustomGroup", () => Initializer.CurrentOption.RuntimeFlags.IsRuntimeFlagOn("CustomGroup")))
            {
                this.list.Visibility = Visibility.Collapsed;
                this.list3.Visibility = Visibility.Collapsed;
                this.list2sv.Visibility = Visibility.Collapsed;
                this.customGroupSection.Visibility = Visibility.Visible;
                this.customGroupSectionList.ItemsSource = groups2;
            }
            else
            {
                this.cvs.Source = groups2;
            }
        }

        /// <summary>
        /// Set from the NavPack before Init; Loaded uses values below 2 to follow the app page
        /// brush.
        /// </summary>
        public int Version { set; get; } = 0;

        /// <summary>
        /// Ignores parameters that are not a NavPack carrying a SetttingsGroup, leaving the page
        /// empty. The NavPack is stored before Init so later focus callbacks can reach it, and both
        /// callbacks run only after Init has set Group.
        /// </summary>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            if (e.Parameter is NavPack navPack)
            {
                if (navPack.Param is SetttingsGroup group)
                {
                    this._navPack = navPack;
                    this.Version = navPack.Version;
                    this.Init(group);
                    navPack.Callback?.Invoke(this);
                    this.GroupCallback?.Invoke(group);
                }
            }
        }

        /// <summary>
        /// Raised for page-group and multi-value entries, and for other entries whose cell has no
        /// handler of its own.
        /// </summary>
        public event EventHandler<SettingsEntrySelectEventArgs> ItemSelected;
        /// <summary>
        /// In Multiple selection mode, set by EditModeAsync, one click sends "SelectItem" to the
        /// native handler and returns the list to None, so edit mode covers a single pick. The
        /// click is consumed even when no native handler is set.
        /// </summary>
        private void ListView_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (sender is ListView lw)
            {
                if (e.ClickedItem is SetttingsGroup.Item item)
                {
                    if (lw.SelectionMode == ListViewSelectionMode.Multiple)
                    {
                        Initializer.CurrentOption.NativeHandlerExecutor?.Invoke("SelectItem", new SetttingsGroupEventArgs() { UISource = this, Group = this.Group, SelectedItem = item });
                        lw.SelectionMode = ListViewSelectionMode.None;
                        return;
                    }
                    this.ItemClicked(item, lw, null);
                }
            }
        }

        /// <summary>
        /// Called with a list and no element, or an element and no list. "PageGroup" with a child
        /// group raises ItemSelected carrying that group, and "MultiValue" raises it with no group.
        /// "ToggleSwitch" flips the first ToggleSwitch in the cell without raising anything.
        /// Anything else first looks for an ISettingsEntrySelectEventArgsHandler in the cell and
        /// lets it handle the entry.
        /// </summary>
        private void ItemClicked(SetttingsGroup.Item item, ListView listView, FrameworkElement fe)
        {
            if (item.Type == "PageGroup" && item.Group != null)
            {
                this.ItemSelected?.Invoke(this, new SettingsEntrySelectEventArgs { SelectedItem = item, Group = item.Group });
                return;
            }
            if (item.Type == "MultiValue")
            {
                this.ItemSelected?.Invoke(this, new SettingsEntrySelectEventArgs { SelectedItem = item });
                return;
            }
            if (item.Type == "ToggleSwitch")
            {
                ToggleSwitch toggleSwitch = null;
                if (listView != null)
                {
                    toggleSwitch = listView.ContainerFromItem(item).FindVisualChild<ToggleSwitch>();
                }
                if (fe != null)
                {
                    toggleSwitch = fe.FindVisualChild<ToggleSwitch>();
                }
                if (toggleSwitch != null)
                {
                    toggleSwitch.IsOn = !toggleSwitch.IsOn;
                }
                return;
            }
            DependencyObject dob = null;
            DependencyObject hostContainer = null;
            if (listView != null)
            {
                hostContainer = listView.ContainerFromItem(item);
                dob = hostContainer.FindVisualChild<DependencyObject, ISettingsEntrySelectEventArgsHandler>();
            }
            if (fe != null)
            {
                dob = fe.FindVisualChild<DependencyObject, ISettingsEntrySelectEventArgsHandler>();
            }
            if (dob is ISettingsEntrySelectEventArgsHandler handler)
            {
                handler.HandleSettingsEntrySelectEvent(new SettingsEntrySelectEventArgs { SelectedItem = item, Group = EditGroup });
                return;
            }
            // Without a handler, the sender is the list container for list clicks, otherwise the
            // found object or the page. The group is the static EditGroup, which is null unless
            // the last initialized page was edit-style.
            this.ItemSelected?.Invoke(hostContainer ?? dob ?? this, new SettingsEntrySelectEventArgs { SelectedItem = item, Group = EditGroup });
        }

        /// <summary>
        /// Rebuilds only the grouped sources from the current Settings and needs a group set by
        /// Init or UpdateGroupData. Visibility, EditGroup and the flat list2 and list3 sources stay
        /// as Init left them. Nothing is awaited, so it completes synchronously.
        /// </summary>
        public async Task ReloadDataAsync()
        {
            var groups2 = _group.Settings.Select(c => new GroupedItem2(c)).ToArray();
            if (this._group.IsRuntimeFlagOn("CustomGroup", () => Initializer.CurrentOption.RuntimeFlags.IsRuntimeFlagOn("CustomGroup")))
            {
                this.customGroupSectionList.ItemsSource = groups2;
            }
            else
            {
                this.cvs.Source = groups2;
            }
        }

        /// <summary>
        /// Switches only the main list to Multiple selection; ListView_ItemClick switches it back
        /// after one click.
        /// </summary>
        public async Task EditModeAsync()
        {
            this.list.SelectionMode = ListViewSelectionMode.Multiple;
        }

        /// <summary>
        /// Marks the right tap so Btn_Click ignores the next click, then sends "RightTappedItem"
        /// with the tapped control. Its Indicator is GetIndicator from the nearest
        /// SettingsUINavigationController ancestor, or null when there is none. The flag is set
        /// even when no native handler exists.
        /// </summary>
        private void ContentControl_RightTapped(object sender, RightTappedRoutedEventArgs e)
        {
            if (sender is ContentControl fe)
            {
                var item = fe.DataContext;
                if (item != null)
                {
                    if (item is SetttingsGroup.Item item2)
                    {
                        this._rightClicked = true;
                        Initializer.CurrentOption.NativeHandlerExecutor?.Invoke("RightTappedItem", new SetttingsGroupEventArgs() { UISource = fe, Group = this.Group, SelectedItem = item2, Indicator = this.FindParent<SettingsUINavigationController>()?.GetIndicator });
                    }
                }
            }
        }
    }
}
