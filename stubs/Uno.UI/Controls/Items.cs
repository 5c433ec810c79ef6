// Stand-in for Uno.UI (UWP API), which no registry here serves: ItemsControl and its family (one container per item of
// ItemsSource, ItemTemplate content with DataContext = item, collection changes followed, group headers), selection,
// ListView/GridView item clicks, AutoSuggestBox, CollectionViewSource. Not the real framework.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Windows.Foundation;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;

namespace Windows.UI.Xaml.Controls
{
    public sealed class ItemsStackPanel : StackPanel { }

    public sealed class GroupStyle : DependencyObject
    {
        public static DependencyProperty HeaderTemplateProperty { get; } = DependencyProperty.Make(nameof(HeaderTemplate), typeof(DataTemplate), typeof(GroupStyle), null);
        public DataTemplate HeaderTemplate { get => (DataTemplate)GetValue(HeaderTemplateProperty); set => SetValue(HeaderTemplateProperty, value); }
    }

    /// <summary>
    /// Visual tree: [chrome] -> items panel (ItemsPanel's content, else an ItemsStackPanel) -> one container per item,
    /// preceded in grouped mode (an ICollectionView with groups and a GroupStyle) by one header per group.
    /// </summary>
    public class ItemsControl : Control
    {
        public static DependencyProperty ItemsSourceProperty { get; } = DependencyProperty.Make(nameof(ItemsSource), typeof(object), typeof(ItemsControl), null, false,
            (d, e) => ((ItemsControl)d).OnItemsSourceChanged(e.OldValue, e.NewValue));
        public static DependencyProperty ItemTemplateProperty { get; } = DependencyProperty.Make(nameof(ItemTemplate), typeof(DataTemplate), typeof(ItemsControl), null, false,
            (d, e) => ((ItemsControl)d).Regenerate());
        public static DependencyProperty ItemsPanelProperty { get; } = DependencyProperty.Make(nameof(ItemsPanel), typeof(ItemsPanelTemplate), typeof(ItemsControl), null, false,
            (d, e) => ((ItemsControl)d).RebuildPanel());
        public static DependencyProperty ItemContainerStyleProperty { get; } = DependencyProperty.Make(nameof(ItemContainerStyle), typeof(Style), typeof(ItemsControl), null, false,
            (d, e) => ((ItemsControl)d).Regenerate());

        /// <summary>
        /// There is no Items collection here, unlike the real ItemsControl, so items arrive only
        /// through ItemsSource (MenuFlyout hands its own Items over as ItemsSource).
        /// </summary>
        public object ItemsSource { get => GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
        public ItemsPanelTemplate ItemsPanel { get => (ItemsPanelTemplate)GetValue(ItemsPanelProperty); set => SetValue(ItemsPanelProperty, value); }
        public Style ItemContainerStyle { get => (Style)GetValue(ItemContainerStyleProperty); set => SetValue(ItemContainerStyleProperty, value); }
        public IList<GroupStyle> GroupStyle { get; }

        internal Panel ItemsHost { get; private set; }
        readonly List<(object Item, DependencyObject Container)> _items = new();
        internal IReadOnlyList<object> CurrentItems => _items.Select(i => i.Item).ToArray();

        public ItemsControl()
        {
            var styles = new ObservableCollection<GroupStyle>();
            styles.CollectionChanged += (s, e) => Regenerate();
            GroupStyle = styles;
            RebuildPanel();
        }

        /// <summary>What sits between the control and its items panel (ListViewBase adds a ScrollViewer and its header).</summary>
        internal virtual UIElement BuildChrome(Panel panel) => panel;
        /// <summary>
        /// ListView, GridView and ComboBox don't override this here, so a UIElement item is used as
        /// it stands, with no ListViewItem, GridViewItem or ComboBoxItem around it and therefore no
        /// Tapped hook for clicks or selection; the real ones treat only their own item type as its
        /// own container and wrap any other item.
        /// </summary>
        internal virtual bool IsItemItsOwnContainerOverride(object item) => item is UIElement;
        internal virtual DependencyObject GetContainerForItemOverride() => new ContentPresenter();
        internal virtual void OnItemsChanged() { }
        internal virtual void OnContainerInvoked(DependencyObject container) => OnContainerSelected(container);
        internal virtual void OnContainerSelected(DependencyObject container) { }

        public DependencyObject ContainerFromIndex(int index) => index >= 0 && index < _items.Count ? _items[index].Container : null;
        public DependencyObject ContainerFromItem(object item) => _items.FirstOrDefault(i => Equals(i.Item, item)).Container;
        public int IndexFromContainer(DependencyObject container) => _items.FindIndex(i => i.Container == container);
        public object ItemFromContainer(DependencyObject container) => _items.FirstOrDefault(i => i.Container == container).Item;

        public static ItemsControl ItemsControlFromItemContainer(DependencyObject container)
        {
            for (var p = VisualTreeHelperParent(container); p != null; p = VisualTreeHelperParent(p))
                if (p is ItemsControl ic && ic.IndexFromContainer(container) >= 0) return ic;
            return null;
        }

        static DependencyObject VisualTreeHelperParent(DependencyObject d) => (d as UIElement)?.VisualParent;

        void RebuildPanel()
        {
            ItemsHost?.Children.Clear();
            ClearVisualChildren();
            ItemsHost = ItemsPanel?.Factory?.Invoke() as Panel ?? new ItemsStackPanel();
            AddVisualChild(BuildChrome(ItemsHost));
            Regenerate();
        }

        void OnItemsSourceChanged(object oldValue, object newValue)
        {
            if (oldValue is INotifyCollectionChanged o) o.CollectionChanged -= OnSourceCollectionChanged;
            if (newValue is INotifyCollectionChanged n) n.CollectionChanged += OnSourceCollectionChanged;
            Regenerate();
        }

        bool IsGrouped => ItemsSource is ICollectionView cv && cv.CollectionGroups != null && GroupStyle.Count > 0;

        void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (!IsGrouped && e.Action == NotifyCollectionChangedAction.Add && e.NewStartingIndex >= 0 && e.NewStartingIndex <= _items.Count)
            {
                int i = e.NewStartingIndex;
                foreach (var item in e.NewItems) Insert(i++, item);
                OnItemsChanged();
            }
            else if (!IsGrouped && e.Action == NotifyCollectionChangedAction.Remove && e.OldStartingIndex >= 0)
            {
                for (int k = 0; k < e.OldItems.Count && e.OldStartingIndex < _items.Count; k++)
                {
                    ItemsHost.Children.Remove((UIElement)_items[e.OldStartingIndex].Container);
                    Release(_items[e.OldStartingIndex]);
                    _items.RemoveAt(e.OldStartingIndex);
                }
                OnItemsChanged();
            }
            else Regenerate();
        }

        /// <summary>Drops every container and builds them again from ItemsSource.</summary>
        internal void Regenerate()
        {
            if (ItemsHost == null) return;
            ItemsHost.Children.Clear();
            _items.ForEach(Release);
            _items.Clear();
            if (IsGrouped)
            {
                var template = GroupStyle[0].HeaderTemplate;
                foreach (var g in ((ICollectionView)ItemsSource).CollectionGroups.OfType<ICollectionViewGroup>())
                {
                    ItemsHost.Children.Add(new ListViewHeaderItem { DataContext = g.Group, ContentTemplate = template, Content = g.Group });
                    foreach (var item in g.GroupItems) Insert(_items.Count, item);
                }
            }
            else if (ItemsSource is IEnumerable source)
                foreach (var item in source.Cast<object>().ToArray()) Insert(_items.Count, item);
            OnItemsChanged();
        }

        /// <summary>A dropped container lets go of its item, so an element the item's template shows can be shown again.</summary>
        static void Release((object Item, DependencyObject Container) entry)
        {
            if (entry.Container == entry.Item) return;
            if (entry.Container is ContentControl cc) cc.Content = null;
            else if (entry.Container is ContentPresenter cp) cp.Content = null;
        }

        /// <summary>
        /// Every item gets its container at once, with no virtualization, whereas the real
        /// ItemsStackPanel realizes containers only for items near the viewport.
        /// </summary>
        void Insert(int index, object item)
        {
            DependencyObject container;
            if (IsItemItsOwnContainerOverride(item)) container = (DependencyObject)item;
            else
            {
                container = GetContainerForItemOverride();
                var fe = (FrameworkElement)container;
                if (ItemContainerStyle != null) fe.Style = ItemContainerStyle;
                fe.DataContext = item;
                if (container is ContentControl cc) { cc.ContentTemplate = ItemTemplate; cc.Content = item; }
                else if (container is ContentPresenter cp) { cp.ContentTemplate = ItemTemplate; cp.Content = item; }
                if (container is SelectorItem) fe.Tapped += (s, e) => OnContainerInvoked((DependencyObject)s);
            }
            var panelIndex = index < _items.Count ? ItemsHost.Children.IndexOf((UIElement)_items[index].Container) : ItemsHost.Children.Count;
            _items.Insert(index, (item, container));
            ItemsHost.Children.Insert(panelIndex, (UIElement)container);
        }
    }

    public sealed class ListViewHeaderItem : ContentControl { }

    public class SelectorItem : ContentControl { }
    public sealed class ListViewItem : SelectorItem { }
    public sealed class GridViewItem : SelectorItem { }
    public sealed class ComboBoxItem : SelectorItem { }
}

namespace Windows.UI.Xaml.Controls.Primitives
{
    /// <summary>SelectedItem and SelectedIndex follow each other; each change raises SelectionChanged once.</summary>
    public class Selector : ItemsControl
    {
        public static DependencyProperty SelectedItemProperty { get; } = DependencyProperty.Make(nameof(SelectedItem), typeof(object), typeof(Selector), null, false,
            (d, e) => ((Selector)d).OnSelectedItemChanged(e.OldValue, e.NewValue));
        public static DependencyProperty SelectedIndexProperty { get; } = DependencyProperty.Make(nameof(SelectedIndex), typeof(int), typeof(Selector), -1, false,
            (d, e) => ((Selector)d).OnSelectedIndexChanged((int)e.NewValue));

        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }
        public event SelectionChangedEventHandler SelectionChanged;

        bool _syncing;

        void OnSelectedIndexChanged(int index)
        {
            if (_syncing) return;
            var items = CurrentItems;
            Sync(() => SetValueCore(SelectedItemProperty, index >= 0 && index < items.Count ? items[index] : null));
        }

        void OnSelectedItemChanged(object oldItem, object newItem)
        {
            var index = newItem == null ? -1 : CurrentItems.ToList().IndexOf(newItem);
            if (!_syncing)
            {
                if (newItem != null && index < 0) { Sync(() => SetValueCore(SelectedItemProperty, oldItem)); return; }
                Sync(() => SetValueCore(SelectedIndexProperty, index));
            }
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(
                oldItem == null ? new List<object>() : new List<object> { oldItem },
                newItem == null ? new List<object>() : new List<object> { newItem }));
        }

        void Sync(Action a)
        {
            var was = _syncing;
            _syncing = true;
            try { a(); } finally { _syncing = was; }
        }

        /// <summary>After the items change, a selected item no longer among them is dropped; the index follows the item.</summary>
        internal override void OnItemsChanged()
        {
            var item = SelectedItem;
            if (item == null) return;
            var index = CurrentItems.ToList().IndexOf(item);
            if (index < 0) SelectedItem = null;
            else if (index != SelectedIndex) Sync(() => SetValueCore(SelectedIndexProperty, index));
        }

        internal override void OnContainerSelected(DependencyObject container)
        {
            if (IndexFromContainer(container) is var i && i >= 0) SelectedIndex = i;
        }
    }
}

namespace Windows.UI.Xaml.Controls
{
    public sealed class SelectionChangedEventArgs : RoutedEventArgs
    {
        public SelectionChangedEventArgs(IList<object> removedItems, IList<object> addedItems) { RemovedItems = removedItems; AddedItems = addedItems; }
        public IList<object> AddedItems { get; }
        public IList<object> RemovedItems { get; }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public sealed class ComboBox : Selector
    {
        internal override DependencyObject GetContainerForItemOverride() => new ComboBoxItem();
    }

    public enum ListViewSelectionMode { None, Single, Multiple, Extended }

    public sealed class ItemClickEventArgs : RoutedEventArgs
    {
        public ItemClickEventArgs() { }
        internal ItemClickEventArgs(object source, object clickedItem) : base(source) { ClickedItem = clickedItem; }
        public object ClickedItem { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>Its items panel sits in a ScrollViewer, after the Header; an item click raises ItemClick when IsItemClickEnabled.</summary>
    public class ListViewBase : Selector
    {
        public static DependencyProperty IsItemClickEnabledProperty { get; } = DependencyProperty.Make(nameof(IsItemClickEnabled), typeof(bool), typeof(ListViewBase), false);
        /// <summary>
        /// Multiple and Extended act like Single here: there is no SelectedItems list and only
        /// SelectedIndex is set, whereas the real ListViewBase can hold several selected items.
        /// </summary>
        public static DependencyProperty SelectionModeProperty { get; } = DependencyProperty.Make(nameof(SelectionMode), typeof(ListViewSelectionMode), typeof(ListViewBase), ListViewSelectionMode.Single);
        public static DependencyProperty HeaderProperty { get; } = DependencyProperty.Make(nameof(Header), typeof(object), typeof(ListViewBase), null, true,
            (d, e) => ((ListViewBase)d)._header.Content = e.NewValue);

        public bool IsItemClickEnabled { get => (bool)GetValue(IsItemClickEnabledProperty); set => SetValue(IsItemClickEnabledProperty, value); }
        public ListViewSelectionMode SelectionMode { get => (ListViewSelectionMode)GetValue(SelectionModeProperty); set => SetValue(SelectionModeProperty, value); }
        public object Header { get => GetValue(HeaderProperty); set => SetValue(HeaderProperty, value); }
        public event ItemClickEventHandler ItemClick;

        readonly ContentPresenter _header = new();

        internal override UIElement BuildChrome(Panel panel)
        {
            _header.VisualParent?.RemoveVisualChild(_header);
            var host = new StackPanel();
            host.Children.Add(_header);
            host.Children.Add(panel);
            return new ScrollViewer { Content = host };
        }

        internal override void OnContainerInvoked(DependencyObject container)
        {
            var index = IndexFromContainer(container);
            if (index < 0) return;
            if (IsItemClickEnabled) ItemClick?.Invoke(this, new ItemClickEventArgs(container, ItemFromContainer(container)));
            if (SelectionMode != ListViewSelectionMode.None) SelectedIndex = index;
        }

        internal override void OnContainerSelected(DependencyObject container)
        {
            if (SelectionMode != ListViewSelectionMode.None) base.OnContainerSelected(container);
        }
    }

    public class ListView : ListViewBase
    {
        internal override DependencyObject GetContainerForItemOverride() => new ListViewItem();
    }

    public class GridView : ListViewBase
    {
        internal override DependencyObject GetContainerForItemOverride() => new GridViewItem();
    }

    public enum AutoSuggestionBoxTextChangeReason { UserInput, ProgrammaticChange, SuggestionChosen }

    public sealed class AutoSuggestBoxTextChangedEventArgs : DependencyObject
    {
        public AutoSuggestionBoxTextChangeReason Reason { get; set; }
    }

    public sealed class AutoSuggestBoxQuerySubmittedEventArgs : DependencyObject
    {
        internal AutoSuggestBoxQuerySubmittedEventArgs(string queryText, object chosenSuggestion) { QueryText = queryText; ChosenSuggestion = chosenSuggestion; }
        public string QueryText { get; }
        public object ChosenSuggestion { get; }
    }

    public sealed class AutoSuggestBoxSuggestionChosenEventArgs : DependencyObject
    {
        internal AutoSuggestBoxSuggestionChosenEventArgs(object selectedItem) { SelectedItem = selectedItem; }
        public object SelectedItem { get; }
    }

    /// <summary>
    /// Suggestions are its items (ListViewItem containers). Choosing one (its container's peer Select) raises SuggestionChosen
    /// and puts it in Text; invoking one also submits the query. The box's own peer Invoke submits Text.
    /// </summary>
    public sealed class AutoSuggestBox : ItemsControl
    {
        public static DependencyProperty TextProperty { get; } = DependencyProperty.Make(nameof(Text), typeof(string), typeof(AutoSuggestBox), "", false,
            (d, e) => ((AutoSuggestBox)d).RaiseTextChanged());
        public static DependencyProperty PlaceholderTextProperty { get; } = DependencyProperty.Make(nameof(PlaceholderText), typeof(string), typeof(AutoSuggestBox), "");

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value ?? ""); }
        public string PlaceholderText { get => (string)GetValue(PlaceholderTextProperty); set => SetValue(PlaceholderTextProperty, value); }

        public event TypedEventHandler<AutoSuggestBox, AutoSuggestBoxTextChangedEventArgs> TextChanged;
        public event TypedEventHandler<AutoSuggestBox, AutoSuggestBoxQuerySubmittedEventArgs> QuerySubmitted;
        public event TypedEventHandler<AutoSuggestBox, AutoSuggestBoxSuggestionChosenEventArgs> SuggestionChosen;

        /// <summary>
        /// Nothing here ever sets UserInput, so TextChanged reports only ProgrammaticChange or
        /// SuggestionChosen; the real AutoSuggestBox reports UserInput when the user types.
        /// </summary>
        AutoSuggestionBoxTextChangeReason _reason = AutoSuggestionBoxTextChangeReason.ProgrammaticChange;

        void RaiseTextChanged()
        {
            TextChanged?.Invoke(this, new AutoSuggestBoxTextChangedEventArgs { Reason = _reason });
            _reason = AutoSuggestionBoxTextChangeReason.ProgrammaticChange;
        }

        internal void SubmitQuery(object chosen) => QuerySubmitted?.Invoke(this, new AutoSuggestBoxQuerySubmittedEventArgs(Text, chosen));

        internal override DependencyObject GetContainerForItemOverride() => new ListViewItem();

        internal override void OnContainerSelected(DependencyObject container)
        {
            var item = ItemFromContainer(container);
            SuggestionChosen?.Invoke(this, new AutoSuggestBoxSuggestionChosenEventArgs(item));
            _reason = AutoSuggestionBoxTextChangeReason.SuggestionChosen;
            // Text becomes the item's ToString(), and there is no TextMemberPath or
            // UpdateTextOnSelect here, unlike the real AutoSuggestBox, so choosing a suggestion
            // always replaces the text.
            Text = item?.ToString();
            _reason = AutoSuggestionBoxTextChangeReason.ProgrammaticChange;
        }

        internal override void OnContainerInvoked(DependencyObject container)
        {
            OnContainerSelected(container);
            SubmitQuery(ItemFromContainer(container));
        }
    }
}

namespace Windows.UI.Xaml.Data
{
    public interface ICollectionView : IList<object>
    {
        /// <summary>The groups (ICollectionViewGroup) when the source is grouped, else null.</summary>
        IList<object> CollectionGroups { get; }
    }

    public interface ICollectionViewGroup
    {
        object Group { get; }
        IList<object> GroupItems { get; }
    }

    /// <summary>View = the source's items (grouped: every group's items, in order, with CollectionGroups); rebuilt when Source, IsSourceGrouped or the source collection changes.</summary>
    public sealed class CollectionViewSource : DependencyObject
    {
        public static DependencyProperty SourceProperty { get; } = DependencyProperty.Make(nameof(Source), typeof(object), typeof(CollectionViewSource), null, false,
            (d, e) => ((CollectionViewSource)d).Refresh());
        public static DependencyProperty IsSourceGroupedProperty { get; } = DependencyProperty.Make(nameof(IsSourceGrouped), typeof(bool), typeof(CollectionViewSource), false, false,
            (d, e) => ((CollectionViewSource)d).Refresh());
        public static DependencyProperty ViewProperty { get; } = DependencyProperty.Make(nameof(View), typeof(ICollectionView), typeof(CollectionViewSource), null);

        public object Source { get => GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
        public bool IsSourceGrouped { get => (bool)GetValue(IsSourceGroupedProperty); set => SetValue(IsSourceGroupedProperty, value); }
        public ICollectionView View => (ICollectionView)GetValue(ViewProperty);

        void Refresh()
        {
            (View as CollectionView)?.Detach();
            SetValueCore(ViewProperty, Source is IEnumerable s ? new CollectionView(s, IsSourceGrouped) : null);
        }
    }

    internal sealed class CollectionViewGroup : ICollectionViewGroup
    {
        /// <summary>
        /// There is no ItemsPath here, so a group has items only if it is itself enumerable; any
        /// other group gets an empty GroupItems, whereas the real CollectionViewSource can read
        /// each group's items from the property that ItemsPath names.
        /// </summary>
        public CollectionViewGroup(object group) { Group = group; GroupItems = ((group as IEnumerable)?.Cast<object>() ?? Enumerable.Empty<object>()).ToList(); }
        public object Group { get; }
        public IList<object> GroupItems { get; }
    }

    internal sealed class CollectionView : ObservableCollection<object>, ICollectionView
    {
        readonly IEnumerable _source;
        readonly bool _grouped;

        public CollectionView(IEnumerable source, bool grouped)
        {
            _source = source; _grouped = grouped;
            Fill();
            if (source is INotifyCollectionChanged n) n.CollectionChanged += OnSourceChanged;
        }

        public IList<object> CollectionGroups { get; private set; }

        internal void Detach() { if (_source is INotifyCollectionChanged n) n.CollectionChanged -= OnSourceChanged; }

        void OnSourceChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Items.Clear();
            Fill();
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        void Fill()
        {
            var all = _source.Cast<object>().ToList();
            CollectionGroups = _grouped ? all.Select(g => (object)new CollectionViewGroup(g)).ToList() : null;
            var flat = _grouped ? CollectionGroups.Cast<ICollectionViewGroup>().SelectMany(g => g.GroupItems) : all;
            foreach (var o in flat) Items.Add(o);
        }
    }
}
