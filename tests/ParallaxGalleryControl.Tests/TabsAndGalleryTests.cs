/*
 * Tests for the tab view and its icon tabs, the navigation capsule and the parallax gallery, each
 * driven through a shared test host. The Tabs helper adds three items with priorities 2, 1 and 3
 * in that order, so the bar must sort them. It shows the tab view, calls Apply and drains queued
 * UI work before returning. Page records each UpdateSelectionStatus call, so tests can check which
 * page was told it is selected. The Capsule helper wires a brush requester for the capsule
 * background and records every item that SelectionChanged reports.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using dalnefen.Toolkit14;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Automation.Peers;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Imaging;
using Xunit;

namespace ParallaxGalleryControl.Tests
{
    public class TabsAndGalleryTests
    {
        /// <summary>
        /// Records each selection status it receives, newest last.
        /// </summary>
        sealed class Page : ContentControl, ISelectable
        {
            public readonly List<bool> Calls = new();
            public void UpdateSelectionStatus(bool selected) => Calls.Add(selected);
        }

        /// <summary>
        /// Returns the first descendant of the given type with that name, and throws when there is
        /// none.
        /// </summary>
        static T Named<T>(DependencyObject root, string name) where T : FrameworkElement => root.All<T>().First(e => e.Name == name);

        static (TabViewControl tab, TabViewItem[] items) Tabs(string position, int animation = 2, bool hideBar = false, Func<int, object> content = null, Action<Initializer.Option> more = null)
        {
            TestHost.Start(more: more);
            var tab = new TabViewControl { BarPosition = position, AnimationType = animation, HideBar = hideBar };
            // Priorities go in as 2, 1, 3, so a bar sorted by priority shows items[1], items[0],
            // items[2]. Items without given content get a Page.
            var items = new[] { 2, 1, 3 }.Select(p => new TabViewItem { Priority = p, Key = "K" + p, DisplayName = "Tab" + p, Content = content?.Invoke(p) ?? new Page(), BodyContent = new Border() }).ToArray();
            foreach (var i in items) tab.Items.Add(i);
            TestHost.Show(tab);
            // Apply builds the bar from Items, and Drain lets queued layout and animation work
            // finish.
            tab.Apply();
            TestHost.Drain();
            return (tab, items);
        }

        /// <summary>
        /// Reads the bar's items in the child order of its "root" grid.
        /// </summary>
        static TabViewItem[] Bar(TabViewControl tab) => Named<Grid>(tab, "root").Children.OfType<TabViewItemControl>().Select(c => c.Item).ToArray();

        [Fact]
        public void TabView_LaysOutBarByPriority_AndShowsClickedTab()
        {
            var (tab, items) = Tabs("Bottom");
            var bar = Named<Grid>(tab, "root");
            var body = Named<Grid>(tab, "body");
            Assert.Equal(new[] { items[1], items[0], items[2] }, Bar(tab));
            Assert.Equal(new[] { 0, 1, 2 }, bar.Children.OfType<TabViewItemControl>().Select(Grid.GetColumn));
            Assert.All(bar.ColumnDefinitions, c => Assert.Equal(GridUnitType.Star, c.Width.GridUnitType));
            Assert.Equal(Visibility.Visible, bar.Visibility);
            var outer = (Grid)tab.Content;
            // For a bottom bar, the body sits in a star row 0 and the bar in an auto row 1.
            Assert.Equal((0, 1), (Grid.GetRow(body), Grid.GetRow(bar)));
            Assert.Equal((GridUnitType.Star, GridUnitType.Auto), (outer.RowDefinitions[0].Height.GridUnitType, outer.RowDefinitions[1].Height.GridUnitType));

            var changed = new List<string>();
            tab.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            // The last bar cell holds Priority 3, which is items[2].
            var button = bar.Children.OfType<TabViewItemControl>().Last().All<Button>().First();
            new ButtonAutomationPeer(button).Invoke();
            TestHost.Drain();
            Assert.Same(items[2], tab.CurrentItem);
            Assert.Same(items[2].BodyContent, tab.CurrentBody);
            // Every page is notified, and only the picked page receives true.
            Assert.Equal(new[] { false, false, true }, items.Select(i => ((Page)i.Content).Calls.Last()));
            // One click raises exactly one CurrentItem change.
            Assert.Equal(new[] { "CurrentItem" }, changed);
            // ReloadCurrentPage sets ForceReload and raises CurrentItem again without changing the
            // item.
            tab.ReloadCurrentPage();
            Assert.True(tab.ForceReload);
            Assert.Equal(new[] { "CurrentItem", "CurrentItem" }, changed);

            // Priority 0 sorts ahead of the rest once Apply rebuilds the bar.
            var fifth = new TabViewItem { Priority = 0, Key = "K0", Content = new Page(), BodyContent = new Border() };
            tab.Items.Add(fifth);
            tab.Apply();
            Assert.Equal(new[] { fifth, items[1], items[0], items[2] }, Bar(tab));
            Assert.Equal(Visibility.Visible, bar.Visibility);
            new ButtonAutomationPeer(bar.Children.OfType<TabViewItemControl>().First().All<Button>().First()).Invoke();
            Assert.Same(fifth.BodyContent, tab.CurrentBody);
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        public void TabView_SelectItem_FinishesForEachAnimationType(int animation)
        {
            // Each animation type, 0 to 2, must finish after Drain with the new body in place.
            // After a second switch only one body child remains.
            var (tab, items) = Tabs("Bottom", animation);
            var changed = 0;
            tab.PropertyChanged += (s, e) => changed += e.PropertyName == "CurrentItem" ? 1 : 0;
            tab.SelectItem(items[0]);
            TestHost.Drain();
            Assert.Same(items[0].BodyContent, tab.CurrentBody);
            Assert.Equal(new[] { true, false, false }, items.Select(i => ((Page)i.Content).Calls.Last()));
            Assert.Equal(1, changed);
            tab.SelectItem(items[1]);
            TestHost.Drain();
            Assert.Same(items[1].BodyContent, tab.CurrentBody);
            Assert.Single(Named<Grid>(tab, "body").Children);
        }

        [Theory]
        [InlineData("Bottom", 0, 0, 1, 0, false)]
        [InlineData("bottom", 0, 0, 1, 0, false)]
        [InlineData("Top", 1, 0, 0, 0, false)]
        [InlineData("Left", 0, 1, 0, 0, true)]
        [InlineData("right", 0, 0, 0, 1, true)]
        public void TabView_BarPosition_PlacesBodyAndBar(string position, int bodyRow, int bodyCol, int barRow, int barCol, bool side)
        {
            var (tab, items) = Tabs(position);
            var bar = Named<Grid>(tab, "root");
            var body = Named<Grid>(tab, "body");
            Assert.Equal((bodyRow, bodyCol, barRow, barCol), (Grid.GetRow(body), Grid.GetColumn(body), Grid.GetRow(bar), Grid.GetColumn(bar)));
            var cells = bar.Children.OfType<TabViewItemControl>().Select(c => side ? Grid.GetRow(c) : Grid.GetColumn(c));
            Assert.Equal(new[] { 0, 1, 2 }, cells);
            Assert.Equal(side ? 3 : 0, bar.RowDefinitions.Count);
            Assert.Equal(side ? 0 : 3, bar.ColumnDefinitions.Count);
            if (side) Assert.All(bar.RowDefinitions, r => Assert.Equal(GridUnitType.Auto, r.Height.GridUnitType));
        }

        [Fact]
        public void TabView_HideBar_BuildsButKeepsBarCollapsed()
        {
            // Hiding the bar only collapses it; all three cells are still built.
            var (tab, _) = Tabs("Bottom", hideBar: true);
            Assert.Equal(Visibility.Collapsed, Named<Grid>(tab, "root").Visibility);
            Assert.Equal(3, Bar(tab).Length);
        }

        [Fact]
        public void TabViewIcon_ShowsRequestedImage_AndSelectedImageWhenItsTabIsPicked()
        {
            // Images come through BitmapImageRequester. Picking a tab swaps its icon to the "-on"
            // image and returns the previous tab's icon to the plain one.
            var (tab, items) = Tabs("Bottom", content: p => new TabViewIconControl("Icon" + p, p + ".png", p + "-on.png"),
                more: o => o.BitmapImageRequester = uri => new BitmapImage(new Uri("ms-appx:///" + uri)));
            string Shown(int i) => ((BitmapImage)((TabViewIconControl)items[i].Content).All<Image>().Single().Source).UriSource.ToString();
            Assert.Equal(new[] { "Icon1", "Icon2", "Icon3" }, Named<Grid>(tab, "root").Texts());
            Assert.Equal("ms-appx:///2.png", Shown(0));
            tab.SelectItem(items[0]);
            Assert.Equal(new[] { "ms-appx:///2-on.png", "ms-appx:///1.png" }, new[] { Shown(0), Shown(1) });
            tab.SelectItem(items[1]);
            Assert.Equal(new[] { "ms-appx:///2.png", "ms-appx:///1-on.png" }, new[] { Shown(0), Shown(1) });
        }

        static (NavigationCapsule capsule, MenuItem[] items, List<MenuItem> picks) Capsule(Brush start = null, params string[] keys)
        {
            // The requester gives the start brush only for "NavigationCapsuleBackground" and null
            // for every other key.
            TestHost.Start(more: o => o.BrushRequester = k => k == "NavigationCapsuleBackground" ? start : null);
            var items = (keys.Length > 0 ? keys : new[] { "A", "B", "C" }).Select(k => new MenuItem { Key = k, DisplayName = k }).ToArray();
            var capsule = new NavigationCapsule { Items = new ObservableCollection<MenuItem>(items) };
            var picks = new List<MenuItem>();
            capsule.SelectionChanged += (s, m) => picks.Add(m);
            TestHost.Show(capsule);
            return (capsule, items, picks);
        }

        [Fact]
        public void Capsule_ClickThenGoRight_SelectsAndReports()
        {
            var first = new SolidColorBrush(Color.FromArgb(255, 0, 0, 200));
            var (capsule, items, picks) = Capsule(first, "Day", "Week", "Month");
            Assert.Same(first, Named<Border>(capsule, "border1").Background);
            var buttons = capsule.All<Button>().ToArray();
            Assert.Equal(new[] { "Day", "Week", "Month" }, buttons.Select(b => b.Content));
            picks.Clear();
            // A click reports exactly one pick, marks only that item Selected and sizes the brick
            // to the clicked button's width.
            new ButtonAutomationPeer(buttons[1]).Invoke();
            Assert.Equal(new[] { items[1] }, picks);
            Assert.Equal(new[] { false, true, false }, items.Select(i => i.Selected));
            var brick = Named<Border>(capsule, "brick");
            Assert.True(brick.Width > 0 && brick.Width == buttons[1].ActualWidth);
            // GoRight steps to the next item, reports it, and resizes the brick to the wider
            // "Month" button.
            capsule.GoRight();
            Assert.Equal(new[] { items[1], items[2] }, picks);
            Assert.Equal(new[] { false, false, true }, items.Select(i => i.Selected));
            Assert.True(brick.Width > buttons[1].ActualWidth && brick.Width == buttons[2].ActualWidth);
            // A new menu has nothing selected: the clicked item is the one reported and stepped from.
            var next = new[] { new MenuItem { Key = "X", DisplayName = "X" }, new MenuItem { Key = "Y", DisplayName = "Y" } };
            capsule.Items.Clear();
            foreach (var m in next) capsule.Items.Add(m);
            TestHost.Drain();
            picks.Clear();
            new ButtonAutomationPeer(capsule.All<Button>().Last()).Invoke();
            capsule.GoRight();
            // Clicking the last item "Y" and then stepping right wraps to "X".
            Assert.Equal(new[] { next[1], next[0] }, picks);

            var brush = new SolidColorBrush(Color.FromArgb(255, 200, 0, 0));
            // Changing the capsule brush updates the border, a null brush leaves the previous one,
            // and a brush for another key is ignored.
            Initializer.ChangeBrush("NavigationCapsuleBackground", brush);
            Initializer.ChangeBrush("NavigationCapsuleBackground", null);
            Initializer.ChangeBrush("OtherBackground", first);
            Assert.Same(brush, Named<Border>(capsule, "border1").Background);
        }

        [Fact]
        public void Capsule_WrapsAtBothEnds()
        {
            var (capsule, items, picks) = Capsule();
            picks.Clear();
            // GoLeft from the start wraps to the last item, and GoRight from there wraps back to
            // the first.
            capsule.GoLeft();
            Assert.Equal(new[] { items[2] }, picks);
            capsule.GoRight();
            Assert.Equal(new[] { items[2], items[0] }, picks);
            Assert.Equal(new[] { true, false, false }, items.Select(i => i.Selected));
        }

        [Fact]
        public void Gallery_SpreadsItems_MovesRowsAtTheirSpeeds()
        {
            TestHost.Start();
            // The gallery is 400 wide, and each of its seven items is 600 wide, so every row can
            // scroll.
            var gallery = new ParallaxGallery { Width = 400 };
            gallery.Items = Enumerable.Range(0, 7).Select(_ => (object)new Border { Width = 600, Height = 50 }).ToArray();
            TestHost.Show(gallery);
            var rows = new[] { gallery.SV1, gallery.SV2, gallery.SV3 };
            // The seven items split 3, 2 and 2 across the three rows.
            Assert.Equal(new[] { 3, 2, 2 }, rows.Select(r => ((StackPanel)r.Content).Children.Count));
            var before = rows.Select(r => r.HorizontalOffset).ToArray();
            // The net shifts are 45, -45 and 90: the middle row moves opposite to the first, and
            // the third moves twice as far.
            gallery.ChangeView(100);
            gallery.ChangeView(130);
            Assert.Equal(new[] { 45d, -45d, 90d }, rows.Select((r, i) => r.HorizontalOffset - before[i]));

            // New LineMargin and Spacing values apply to rows that already exist, and setting
            // Items to null empties every row.
            gallery.LineMargin = new Thickness(4);
            gallery.Spacing = 9;
            Assert.All(rows, r => Assert.Equal(new Thickness(4), r.Margin));
            Assert.All(rows, r => Assert.Equal(9d, ((StackPanel)r.Content).Spacing));
            gallery.Items = null;
            Assert.All(rows, r => Assert.Empty(((StackPanel)r.Content).Children));
        }
    }
}
