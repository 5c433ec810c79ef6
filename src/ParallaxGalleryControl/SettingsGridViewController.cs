/*
 * Shows a settings group as a list page that fills in pages of items as the user scrolls.
 * Navigation hands in a group through a NavPack; its items from every section are flattened into a
 * queue, and LoadMore moves up to PageSize of them at a time into the displayed collection. Scroll
 * events trigger further loads, throttled to one per second per group key. Taps are sent to
 * ItemSelected listeners or, in multi-select and right-tap cases, to the native handler. Loaded
 * and Unloaded attach and detach the scroll and brush handlers as a pair.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;
using dalnefen.Toolkit14;
using dalnefen.ToolkitRT;
using Humanizer;

namespace ParallaxGalleryControl
{
    public sealed partial  class SettingsGridViewController : Page, IHasSetttingsGroup,IReloadData,INativeNavigable
    {
        /// <summary>
        /// Set by navigation or UpdateGroupData; LoadMore reads its Key, so it must be set before
        /// any load.
        /// </summary>
        SetttingsGroup _group = null;
        public SetttingsGroup Group
        {
            get
            {
                return _group;
            }
        }
        public event System.EventHandler<SettingsEntrySelectEventArgs> ItemSelected;
        /// <summary>
        /// Comes from the NavPack; values below 2 make the page take its background from the
        /// current option's brush.
        /// </summary>
        public int Version { get; set; } = 0;

        public void UpdateGroupData(SetttingsGroup group)
        {
            // Replaces the group only; the displayed items stay as they are until ReloadDataAsync
            // runs.
            _group = group;
        }
        public static SetttingsGroup EditGroup { get; set; }
        public Action<SetttingsGroup> GroupCallback { get; set; } = null;

        /// <summary>
        /// Serialises additions to Items between LoadMore and ReloadDataAsync.
        /// </summary>
        object _locker = new object();
        public int PageSize { get; set; } = 20;
        /// <summary>
        /// Items shown so far; ItemsQueue holds the ones still waiting for a later LoadMore.
        /// </summary>
        ObservableCollection<SetttingsGroup.Item> Items { get; set; } = new ObservableCollection<SetttingsGroup.Item>();
        Queue<SetttingsGroup.Item> ItemsQueue { get; set; } = new Queue<SetttingsGroup.Item>();

        public SettingsGridViewController()
        {

            this.InitializeComponent();
            this.Loaded += SettingsGridViewController_Loaded;
            this.Unloaded += SettingsGridViewController_Unloaded;
        }

        private void SettingsGridViewController_Loaded(object sender, RoutedEventArgs e)
        {
            // Unhooked so that reloading the page does not attach a second ViewChanged handler;
            // Unloaded undoes this method and hooks it again.
            this.Loaded -= SettingsGridViewController_Loaded;
            list.ChildrenBreadthFirst(false).OfType<ScrollViewer>().First().ViewChanged += ScrollViewer_ViewChanged;
           
            // An unsubscribed BrushChanged handler is harmless to remove in Unloaded, so that
            // method does not check Version.
            if (this.Version < 2) {
                if (Initializer.CurrentOption.PageBrush != null)
                    this.Background = Initializer.CurrentOption.PageBrush?.Invoke();
                if (Initializer.CurrentOption.EventHub != null)
                    Initializer.CurrentOption.EventHub.BrushChanged += OnBrushChanged;
           }
           

        }
        private void SettingsGridViewController_Unloaded(object sender, RoutedEventArgs e)
        {
            // The hub holds no handler to a page that is off screen.
            list.ChildrenBreadthFirst(false).OfType<ScrollViewer>().First().ViewChanged -= ScrollViewer_ViewChanged;
            if (Initializer.CurrentOption.EventHub != null)
                Initializer.CurrentOption.EventHub.BrushChanged -= OnBrushChanged;
            this.Loaded += SettingsGridViewController_Loaded;
        }
        void OnBrushChanged(object a, EventArgs b)
        {
            this.Background = Initializer.CurrentOption.PageBrush?.Invoke();
        }
        private void ScrollViewer_ViewChanged(object sender, ScrollViewerViewChangedEventArgs e)
        {
            var viewer = sender as ScrollViewer;
            if (viewer != null)
            {
                // On this platform every view change asks for more, and the rate limit in LoadMore
                // does the throttling.
                if(Initializer.CurrentOption.Platform == "Droid")
                {
                    LoadMore();
                    return;
                }
                // Loads when within 300 units of the bottom: with ScrollableHeight 2000 and
                // VerticalOffset 1750 the gap is 250, so a page is added. A ScrollableHeight of 1
                // or less means nothing to scroll, so no load.
                if(viewer.ScrollableHeight > 1 && Math.Abs(viewer.ScrollableHeight - viewer.VerticalOffset) < 300)
                {
                    LoadMore();
                }

            }


        }

        public async void RaiseOnNavigatedTo(object e)
        {
            var np = e as NavPack;
            if(np != null)
            {
                var g = np.Param as SetttingsGroup;
                if (g != null)
                {
                    this.Version = np.Version;
                    this._group = g;
                    // The header comes from the group's iOS HeaderType and is built only when that
                    // value has items.
                    var extension = _group.Extension?.iOS?.HeaderType;
                    if (extension != null && extension.IsNotEmptyItems())
                    {
                        var headerView = Initializer.CurrentOption.UIElementGettr(new SetttingsGroup.Item { Type = "UIElement", DefaultValue = extension });
                        if (headerView != null)
                        {

                            list.Header = headerView;
                        }


                    }
                    // The reload callback is awaited before the items are read, so the queue is
                    // built from the refreshed settings.
                    var reloadTask = g.ReloadCallbackAsync?.Invoke();
                    if (reloadTask != null)
                        await reloadTask;
                    Items.Clear();
                    var allItems = _group.Settings.SelectMany(c => c.Items).ToArray();
                    // Items from all sections go into one queue in section order; LoadMore then
                    // shows the first page.
                    ItemsQueue = new Queue<SetttingsGroup.Item>(allItems);
                    LoadMore();
                    // Both callbacks run only after the first page is queued and shown.
                    np.Callback?.Invoke(this);
                    this.GroupCallback?.Invoke(g);

                }
                
            }
           
        }
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            RaiseOnNavigatedTo(e.Parameter);
        }
        void LoadMore()
        {
            // A second call for the same group key within one second returns without adding
            // anything.
            if (!RateLimitor.CanEnter("SettingsGridViewController_LoadMore_" + this.Group.Key, TimeSpan.FromSeconds(1)))
                return;
            // Up to PageSize items are taken; once the queue runs dry the remaining steps add
            // nothing.
            for(int i = 0; i < PageSize; i++)
            {
                var item = ItemsQueue.DequeueOrDefaultEX();
                if(item != null)
                {
                    lock (_locker)
                    {

                        Items.Add(item);
                    }
                }
                
            }
        }
        private async void ListView_ItemClick(object sender, ItemClickEventArgs e)
        {
            var item = e.ClickedItem as SetttingsGroup.Item;
            if (item != null)
            {
                // Multi-select mode allows one pick: the choice goes to the native handler under
                // "SelectItem", and the list falls back to no selection.
                if (list.SelectionMode == ListViewSelectionMode.Multiple)
                {
                   
                         Initializer.CurrentOption.NativeHandlerExecutor?.Invoke("SelectItem", new SetttingsGroupEventArgs { UISource=this, Group = this.Group, SelectedItem = item });
                       list.SelectionMode = ListViewSelectionMode.None;
                }
                else
                {
                    // Only a PageGroup that carries a child group passes that group on to
                    // listeners.
                    if (item.Type == "PageGroup" && item.Group != null)
                    {
                        ItemSelected?.Invoke(this, new SettingsEntrySelectEventArgs { SelectedItem = item, Group = item.Group });
                    }
                    else if(item.Type == "MultiValue")
                    {
                        
                        ItemSelected?.Invoke(this, new SettingsEntrySelectEventArgs { SelectedItem = item });
                    }
                    else
                    {
                        // In the remaining cases the event's sender is the item's container, not
                        // the page.
                        var container  = list.ContainerFromItem(e.ClickedItem);
                        var containerControl = container as ContentControl;
                        if(containerControl != null)
                        {
                            var templateRoot = containerControl.ContentTemplateRoot as ContentControl;
                            if(templateRoot != null)
                            {
                                var animator = templateRoot.Content as IUIViewHasAnimator;
                                if (animator != null)
                                {
                                    // If the item's content can animate, ItemSelected fires when
                                    // the animation completes, and the return stops a second raise
                                    // below.
                                    animator.StartAnimator(() =>
                                    {
                                        ItemSelected?.Invoke(container, new SettingsEntrySelectEventArgs { SelectedItem = item });
                                    });
                                    return;
                                }
                            }
                        }
                        
                        ItemSelected?.Invoke(container, new SettingsEntrySelectEventArgs { SelectedItem = item });
                    }


                }
                
            }

            
        }

        public async Task ReloadDataAsync()
        {
            lock (_locker)
            {
                // A failure while flattening or adding items is passed on, so the caller learns
                // that the reload did not finish.
                var allItems = _group.Settings.SelectMany(c => c.Items).ToArray();

                Items.Clear();
                // The first twenty items are shown at once, and the rest wait in the queue for
                // LoadMore.
                ItemsQueue = new Queue<SetttingsGroup.Item>(allItems.Skip(20));
                foreach (var c in allItems.Take(20))
                {
                    Items.Add(c);
                }
            }
        }

        public async Task EditModeAsync()
        {
            // The next item click is sent as "SelectItem" and then ends this mode.
            list.SelectionMode = ListViewSelectionMode.Multiple;
        }

        private void ContentControl_RightTapped(object sender, RightTappedRoutedEventArgs e)
        {
            var c = sender as ContentControl;
            if (c != null)
            {
                // The tapped item is read from the control's DataContext; anything that is not a
                // settings item is ignored.
                var v = c.DataContext;
                if (v != null)
                {
                    var item = v as SetttingsGroup.Item;
                    if (item != null)
                        Initializer.CurrentOption.NativeHandlerExecutor?.Invoke("RightTappedItem", new SetttingsGroupEventArgs { UISource = c, Group = this.Group, SelectedItem = item });

                }
            }
        }
    }




}
