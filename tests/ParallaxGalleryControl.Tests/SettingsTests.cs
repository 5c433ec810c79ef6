/*
 * Exercises SettingsUINavigationController end to end. Each test first resets shared host state
 * with Start, then builds a SetttingsGroup tree with Group and It, and shows it in the window
 * through Nav. It then drives the UI through automation peers, reflection-raised input events or
 * direct property writes. Results are checked through rendered texts, TestHost.Settings.Values and
 * the ordered TestHost.NativeCalls log. Work queued on the dispatcher runs only on TestHost.Drain,
 * so actions that trigger it drain before asserting. Sleeps of 320 ms and 1010 ms wait out the
 * selection throttle and the grid's batch-loading window before acting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using dalnefen.Toolkit14;
using dalnefen.ToolkitRT;
using ParallaxGalleryControl;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Automation.Peers;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Xunit;
using static dalnefen.Toolkit14.SetttingsGroup;

namespace ParallaxGalleryControl.Tests
{
    /// <summary>
    /// Tests share static state through TestHost and Initializer.CurrentOption, so each one calls
    /// Start before building anything.
    /// </summary>
    public class SettingsTests
    {
        /// <summary>TestHost.Start with the options these tests set cleared first.</summary>
        static void Start(Func<string, SetttingsGroupEventArgs, NativeHandlerInvokeResult> result = null, Action<Initializer.Option> more = null) => TestHost.Start(result, o =>
        {
            (o.Translator, o.BitmapImageRequester, o.UIElementGettr, o.RuntimeConfigExecutor, o.RuntimeFlags, o.Platform) = (null, null, null, null, null, null);
            // Runs after the clearing, so options a test sets here override the nulls instead of
            // being wiped.
            more?.Invoke(o);
        });
        /// <summary>
        /// Values stays null rather than an empty list when no child items are passed. Child items
        /// carry sub-values such as slider bounds or multi-value choices, and DisplayName "key
        /// name" is what text assertions match.
        /// </summary>
        static Item It(string key, string type, string def = null, params Item[] values) => new Item { Key = key, DisplayName = key + " name", Type = type, DefaultValue = def, Values = values.Length > 0 ? values.ToList() : null };
        /// <summary>
        /// Every group gets exactly one section keyed key + "Sec", so nav.Texts() reads title, then
        /// section name, then the cell texts in order.
        /// </summary>
        static SetttingsGroup Group(string key, params Item[] items) => new SetttingsGroup { Key = key, DisplayName = key + " title", Settings = new List<Setting> { new Setting { Key = key + "Sec", DisplayName = key + " section", Items = items.ToList() } } };
        /// <summary>
        /// Shows the controller in the window; NavOnLoad tests construct the controller without
        /// this to observe the state before showing.
        /// </summary>
        static SettingsUINavigationController Nav(SetttingsGroup g) => TestHost.Show(new SettingsUINavigationController(g));
        /// <summary>
        /// The first Frame's content is the page currently displayed, and it is null before any
        /// navigation has happened.
        /// </summary>
        static object Page(SettingsUINavigationController nav) => nav.All<Frame>().First().Content;
        /// <summary>
        /// Draining after the invoke lets handlers queued on the dispatcher finish before the
        /// caller asserts.
        /// </summary>
        static void Click(Button b) { new ButtonAutomationPeer(b).Invoke(); TestHost.Drain(); }
        static Button HeaderButton(SettingsUINavigationController nav, string name) => (Button)nav.FindName(name);
        /// <summary>Clicks the list item with this key on the shown page (after the 0.3 s selection throttle).</summary>
        static void ClickItem(SettingsUINavigationController nav, string key)
        {
            // 320 ms clears the 0.3 s throttle with a 20 ms margin; a click inside the window may
            // not register as a selection.
            Thread.Sleep(320);
            // First throws when no container on the shown page holds an Item with this key, which
            // makes a missing row fail loudly.
            var c = ((DependencyObject)Page(nav)).All<SelectorItem>().First(i => (i.Content as Item)?.Key == key);
            new SelectorItemAutomationPeer(c).Invoke();
            TestHost.Drain();
        }
        /// <summary>A tap or right tap: UWP has no automation peer for them, so the stand-in's input raiser is called.</summary>
        static void Raise(UIElement e, string raiser, object args) => typeof(UIElement).GetMethod(raiser, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(e, new[] { args });
        /// <summary>
        /// Only these three fields are set; GoBack, Item and Settings keep their defaults.
        /// </summary>
        static NativeHandlerInvokeResult Result(bool dismiss = false, SetttingsGroup page = null, bool ok = false) => new NativeHandlerInvokeResult { DismissViewController = dismiss, NewPage = page, OK = ok };

        [Fact]
        public void J2_ShowsTitleSectionsAndCells()
        {
            // The translator answers only "Root", so the title becomes "Root translated" while the
            // section and cells fall back to their DisplayName.
            Start(more: o => o.Translator = k => k == "Root" ? "Root translated" : null);
            var nav = Nav(Group("Root", It("A", "ToggleSwitch"), It("B", "Default")));
            Assert.Equal(new[] { "Root translated", "Root section", "A name", "B name" }, nav.Texts());
            Assert.IsType<SettingsViewController>(Page(nav));
            // Both the ToggleSwitch and the Default item sit in a DefaultCellControl, giving a
            // count of 2.
            Assert.Equal(2, nav.All<DefaultCellControl>().Count());

            // Off screen, the page is not on the app's hub; back on screen it follows it again.
            var hub = new Hub();
            // PageBrush is a closure over this local, so reassigning brush later changes what the
            // page gets on its next query.
            Brush brush = new SolidColorBrush(Windows.UI.Color.FromArgb(255, 255, 0, 0));
            Start(more: o => (o.EventHub, o.PageBrush) = (hub, () => brush));
            nav = Nav(Group("Root", It("A", "Default")));
            var page = Page(nav);
            Assert.Contains(page, hub.Listeners);
            // Removing the controller from the window unloads the page, which must unsubscribe
            // from BrushChanged.
            Window.Current.Content = null;
            Assert.DoesNotContain(page, hub.Listeners);
            TestHost.Show(nav);
            brush = new SolidColorBrush(Windows.UI.Color.FromArgb(255, 0, 0, 255));
            // After being shown again the page resubscribes; Assert.Same proves it re-read
            // PageBrush and took the new blue brush rather than keeping red.
            hub.RaiseBrushChanged();
            Assert.Same(brush, ((Page)page).Background);
        }

        /// <summary>
        /// Event hub that exposes its BrushChanged subscribers; FullScreenModeChanged discards
        /// handlers, so that event is never observed here.
        /// </summary>
        sealed class Hub : IEventHub
        {
            public event EventHandler BrushChanged;
            public event EventHandler FullScreenModeChanged { add { } remove { } }
            /// <summary>
            /// Maps each subscribed delegate to its Target, the subscribing page, and yields an
            /// empty sequence when nothing is subscribed.
            /// </summary>
            public IEnumerable<object> Listeners => BrushChanged?.GetInvocationList().Select(d => d.Target) ?? Enumerable.Empty<object>();
            public void RaiseBrushChanged() => BrushChanged?.Invoke(this, EventArgs.Empty);
            public void RaiseFullScreenModeChanged() { }
        }

        [Fact]
        public void J3_ToggleReadsAndWritesAccessor()
        {
            Start();
            // The stored "False" must win over the item default "True", so the switch starts off.
            TestHost.Settings.Values["A"] = "False";
            var nav = Nav(Group("Root", It("A", "ToggleSwitch", "True")));
            // Filtering on IsShown picks the visible switch; Single fails if none or several are
            // visible.
            var ts = nav.All<ToggleSwitch>().Single(t => t.IsShown());
            Assert.False(ts.IsOn);
            // Toggling writes the new state back as the string "True".
            new ToggleSwitchAutomationPeer(ts).Toggle();
            Assert.Equal("True", TestHost.Settings.Values["A"]);
        }

        [Fact]
        public void J4_SliderRangeAndWrite()
        {
            Start();
            TestHost.Settings.Values["V"] = "20";
            // MinValue and MaxValue child items set the range 10 to 50, and the stored "20" beats
            // the default "0" as the start value.
            var g = Group("Root", It("V", "Slider", "0", It("MinValue", null, "10"), It("MaxValue", null, "50")));
            var s = Nav(g).All<Slider>().Single(t => t.IsShown());
            Assert.Equal((10.0, 50.0, 20.0), (s.Minimum, s.Maximum, s.Value));
            s.Value = 30;
            Assert.Equal("30", TestHost.Settings.Values["V"]);
            // Under de-DE, 12.5 is stored as "12,5" and a freshly built page parses it back to
            // 12.5, so reading and writing both follow the current culture.
            TestHost.InCulture("de-DE", () =>
            {
                s.Value = 12.5;
                Assert.Equal("12,5", TestHost.Settings.Values["V"]);
                Assert.Equal(12.5, Nav(g).All<Slider>().Single(t => t.IsShown()).Value);
            });
        }

        [Fact]
        public void J5_MultiValuePreselectsAndWritesKey()
        {
            Start();
            TestHost.Settings.Values["Q"] = "HD";
            // SD, HD and UHD are the choices; the stored "HD" is preselected over the default
            // "SD".
            var nav = Nav(Group("Root", It("Q", "MultiValue", "SD", It("SD", null), It("HD", null), It("UHD", null))));
            var combo = nav.All<ComboBox>().Single();
            Assert.Equal("HD", ((Item)combo.SelectedItem).Key);
            // Selecting index 2 writes that choice's Key, "UHD", not its display name.
            combo.SelectedItem = ((List<Item>)combo.ItemsSource)[2];
            Assert.Equal("UHD", TestHost.Settings.Values["Q"]);
        }

        [Fact]
        public void J6_CellsShowTheirItem()
        {
            string requested = null;
            // The requester records what it was asked for and returns null, so no image is
            // actually loaded.
            Start(more: o => o.BitmapImageRequester = u => { requested = u; return null; });
            var dflt = It("D", "Default"); dflt.SubtitleText = new Translatable { Key = "Sub", DisplayName = "Subtitle" };
            dflt.Extension = new PlatformExtension { iOS = new PlatformExtension.IOSExtension { TextColor = "1_0.5_0_1", TextAlign = "Center" } };
            // The requester receives only the file name after the last slash of FallbackIconUrl,
            // "icon.png".
            var icon = It("I", "PageGroup"); icon.Extension = new PlatformExtension { FallbackIconUrl = "http://h/x/icon.png" };
            var font = It("F", "Default"); font.Extension = new PlatformExtension { iOS = new PlatformExtension.IOSExtension { Icon = "video" } };
            var button = It("B", "NativeHandlerButton", "Go"); button.Extension = new PlatformExtension { iOS = new PlatformExtension.IOSExtension { TextColor = "0.5" } };
            SettingsUINavigationController nav = null;
            // Built under de-DE, the TimeSpan default "01:02:03" still shows unchanged.
            TestHost.InCulture("de-DE", () => nav = Nav(Group("Root", dflt, icon, font, It("T", "TimeSpan", "01:02:03"), button)));
            // SubtitleText appears right after its item's name, and the TimeSpan item shows its
            // value after its name.
            Assert.Equal(new[] { "Root title", "Root section", "D name", "Subtitle", "I name", "F name", "T name", "01:02:03", "B name" }, nav.Texts());
            // Only item D lands in a DefaultCellControl: F with an iOS Icon uses
            // IconFontCellControl, and the button item uses ButtonCellControl.
            var text = nav.All<DefaultCellControl>().Single().All<TextBlock>().First();
            // The 0.5 component of "1_0.5_0_1" arrives as 127: 0.5 × 255 = 127.5 is truncated, not
            // rounded.
            Assert.Equal((TextAlignment.Center, Windows.UI.Color.FromArgb(255, 255, 127, 0)), (text.TextAlignment, ((SolidColorBrush)text.Foreground).Color));
            Assert.Equal("icon.png", requested);
            // The iOS Icon name is mapped to a FontIcon glyph.
            Assert.Equal("\uEA0C", nav.All<IconFontCellControl>().Single().All<FontIcon>().First().Glyph);
            Assert.Equal("B name", nav.All<ButtonCellControl>().Single().All<Button>().Single().Content);
        }

        [Fact]
        public void J7_PageGroupOpensSubPageAndGoesBack()
        {
            Start();
            var sub2 = Group("Sub2", It("S2", "Default"));
            // P2 nests a second PageGroup inside Sub, giving two levels below the root for
            // GoBackToRoot.
            var sub = Group("Sub", It("S", "Default"), new Item { Key = "P2", Type = "PageGroup", Group = sub2 });
            var nav = Nav(Group("Root", new Item { Key = "P", DisplayName = "Open", Type = "PageGroup", Group = sub }));
            Assert.False(nav.CanGoback);
            ClickItem(nav, "P");
            Assert.Contains("S name", nav.Texts());
            Assert.True(nav.CanGoback);
            Assert.True(HeaderButton(nav, "gobackbtn").IsShown());
            Click(HeaderButton(nav, "gobackbtn"));
            Assert.Contains("Open", nav.Texts());
            Assert.False(nav.CanGoback);
            ClickItem(nav, "P"); ClickItem(nav, "P2");
            Assert.Contains("S2 name", nav.Texts());
            // From depth two, GoBackToRoot returns to the root in one call, leaving nothing to go
            // back to.
            nav.GoBackToRoot();
            Assert.Contains("Open", nav.Texts());
            Assert.False(nav.CanGoback);

            var once = Group("Once");
            // Droid CanBack "True" shows the back button on a root page with no history. GoBack
            // then succeeds once, after which both CanGoback and the button are off.
            once.Extension = new PlatformExtension { Droid = new PlatformExtension.DroidExtension { CanBack = "True" } };
            nav = Nav(once);
            Assert.True(HeaderButton(nav, "gobackbtn").IsShown());
            Assert.True(nav.GoBack());
            Assert.False(nav.CanGoback || HeaderButton(nav, "gobackbtn").IsShown());
        }
    
        /// <summary>
        /// Looks the cell up by its item's key; Single throws if the key is missing or repeated.
        /// </summary>
        static ButtonCellControl ButtonCell(SettingsUINavigationController nav, string key) => nav.All<ButtonCellControl>().Single(c => c.CellItem.Key == key);
        /// <summary>
        /// Handler names in the order they were invoked.
        /// </summary>
        static string[] Calls() => TestHost.NativeCalls.Select(c => c.Name).ToArray();

        [Fact]
        public void J8_NativeHandlerButtonCallsExecutorAndFollowsResult()
        {
            var sub = Group("Sub", It("S", "Default"));
            // The executor is keyed by the handler name, which is the item's DefaultValue: "Open"
            // yields a new page, "Close" a dismiss, and any other name null.
            Start((n, e) => n == "Open" ? Result(page: sub) : n == "Close" ? Result(dismiss: true) : null);
            var nav = Nav(Group("Root", It("B1", "NativeHandlerButton", "Open"), It("B2", "NativeHandlerButton", "Close")));
            Click(ButtonCell(nav, "B1").All<Button>().Single());
            // The executor's args carry the clicked item as SelectedItem.
            Assert.Equal("B1", TestHost.NativeCalls.Single().Args.SelectedItem.Key);
            Assert.Contains("S name", nav.Texts());
            Assert.True(nav.GoBack());
            Click(ButtonCell(nav, "B2").All<Button>().Single());
            // A dismiss result is followed by a recorded "ClosePane" call, so closing also goes
            // through the executor.
            Assert.Equal(new[] { "Open", "Close", "ClosePane" }, Calls());
        }

        [Fact]
        public void J8_NativeHandlerRowsFakeButtonsAndChainedItems()
        {
            var sub = Group("Sub", It("Back", "NativeHandler", "Back"));
            // A GoBack result pops one page. An Item result is invoked in turn, so "Chain" leads
            // to "Next" without another click.
            Start((n, e) => n switch
            {
                "Open" => Result(page: sub),
                "Back" => new NativeHandlerInvokeResult { GoBack = true },
                "Fake" => Result(dismiss: true),
                "Chain" => new NativeHandlerInvokeResult { Item = It("Next", "NativeHandler", "Next") },
                _ => null
            });
            // With FakeButton set, this row acts on a tap, raised directly on its cell, rather
            // than on list selection.
            var fake = It("F", "NativeHandler", "Fake"); fake.Extension = new PlatformExtension { iOS = new PlatformExtension.IOSExtension { FakeButton = "True" } };
            var nav = Nav(Group("Root", It("R", "NativeHandler", "Open"), fake, It("C", "NativeHandlerButton", "Chain")));
            ClickItem(nav, "R");
            Assert.Contains("Back name", nav.Texts());
            // The sub page's "Back" row returns GoBack, which brings the controller back to the
            // root.
            ClickItem(nav, "Back");
            Assert.False(nav.CanGoback);
            Raise(nav.All<DefaultCellControl>().Single(c => c.CellItem.Key == "F"), "RaiseTapped", new TappedRoutedEventArgs());
            TestHost.Drain();
            Click(ButtonCell(nav, "C").All<Button>().Single());
            // After "Fake" the dismiss adds "ClosePane", and "Next" directly follows "Chain".
            Assert.Equal(new[] { "Open", "Back", "Fake", "ClosePane", "Chain", "Next" }, Calls());
        }

        [Fact]
        public void J9_RuntimeConfigOpensExecutorGroup()
        {
            SetttingsGroupEventArgs asked = null;
            // Records its args and returns the Cfg group only for key RC; a null result leaves the
            // controller where it is, as the None click shows.
            Start(more: o => o.RuntimeConfigExecutor = e => { asked = e; return Task.FromResult(e.SelectedItem.Key == "RC" ? Group("Cfg", It("X", "Default")) : null); });
            var nav = Nav(Group("Root", It("RC", "RuntimeConfig"), It("None", "RuntimeConfigList")));
            ClickItem(nav, "None");
            Assert.False(nav.CanGoback);
            ClickItem(nav, "RC");
            Assert.Equal("RC", asked.SelectedItem.Key);
            Assert.Contains("X name", nav.Texts());
            Assert.True(nav.CanGoback);

            // With no RuntimeConfigExecutor set, clicking a RuntimeConfig row stays on the root
            // page.
            Start();
            nav = Nav(Group("Root", It("RC", "RuntimeConfig")));
            ClickItem(nav, "RC");
            Assert.False(nav.CanGoback);
        }

        static SetttingsGroup HeaderGroup()
        {
            var g = Group("Root", It("A", "Default"));
            // IconFallback "Add" makes this left-bar button show a FontIcon instead of text.
            var add = It("Add", "NativeHandler", "AddServer"); add.Extension = new PlatformExtension { iOS = new PlatformExtension.IOSExtension { IconFallback = "Add" } };
            var off = It("Off", "NativeHandler", "Off"); off.Extension = new PlatformExtension { Droid = new PlatformExtension.DroidExtension { Enabled = "False" } };
            g.Extension = new PlatformExtension { iOS = new PlatformExtension.IOSExtension
            {
                LeftBarSettings = new List<Item> { add, off, It("Txt", "Other") },
                RightBarSettings = new List<Item> { It("More", "NativeHandler", "More", It("M1", null, "Menu1"), It("M2", null, ""), It("M3", null, "Menu3")), It("Close", "NativeHandler", "ClosePane"), It("Save", "NativeHandler", "SaveNewServer") },
                UseSearchBar = "True", SearchBarNativeHandler = "Search", SearchBarPlaceHolder = new Translatable { Key = "Find" }
            } };
            // Header layout shared by both J10 tests: three left-bar items, three right-bar items
            // with a menu under "More", and a search bar bound to handler "Search".
            return g;
        }

        [Fact]
        public void J10_HeaderBarButtonsAndMenu()
        {
            var added = Group("Added", It("N", "Default"));
            bool menuOk = false;
            // "ContextMenuExtended" is asked before the More menu opens: OK false lets the menu
            // open, and OK true suppresses it.
            Start((n, e) => n switch { "AddServer" => Result(page: added), "ContextMenuExtended" => Result(ok: menuOk), _ => null });
            var nav = Nav(HeaderGroup());
            // Skip(1) passes over the first button in leftMenu. Of the three left items only Add
            // and Txt remain; the Droid Enabled "False" item is absent.
            var left = ((Panel)nav.FindName("leftMenu")).Children.OfType<Button>().Skip(1).ToArray();
            Assert.Equal(2, left.Length);
            Assert.IsType<FontIcon>(left[0].Content);
            Assert.Equal("Txt name", left[1].Content);
            Click(left[0]);
            Assert.Contains("N name", nav.Texts());
            Click(HeaderButton(nav, "morebtn"));
            var menu = VisualTreeHelper.GetOpenPopups(Window.Current).Single().Child.All<MenuFlyoutItem>().ToArray();
            // M2 has an empty DefaultValue and is left out of the menu.
            Assert.Equal(new[] { "M1 name", "M3 name" }, menu.Select(m => m.Text));
            // Invoking M3 calls the handler named by its DefaultValue, "Menu3".
            new MenuFlyoutItemAutomationPeer(menu[1]).Invoke();
            menuOk = true;
            Click(HeaderButton(nav, "morebtn"));
            // With menuOk now true, the second More click opens no popup.
            Assert.Empty(VisualTreeHelper.GetOpenPopups(Window.Current));
            Click(HeaderButton(nav, "closebtn"));
            Assert.Equal(new[] { "AddServer", "ContextMenuExtended", "Menu3", "ContextMenuExtended", "ClosePane" }, Calls());
        }

        [Fact]
        public void J10_SaveSearchAndTitleView()
        {
            var title = new TextBlock { Text = "Custom title" };
            // Suggestions come back only for TextChanged events; the item s1 supplies the
            // suggestion text "abc" through its DefaultValue.
            Start((n, e) => n == "SaveNewServer" ? Result(dismiss: true) : n == "Search" && e.SelectedItem.Type == "TextChanged" ? new NativeHandlerInvokeResult { Settings = new List<Item> { It("s1", null, "abc") } } : null,
                o => o.UIElementGettr = i => i.DefaultValue == "MyTitle" ? title : null);
            var g = HeaderGroup();
            g.Extension.iOS.TitleView = "MyTitle";
            g.Settings[0].Items.Add(new Item { Key = "P", Type = "PageGroup", Group = Group("Sub", It("S", "Default")) });
            var nav = Nav(g);
            Assert.Contains("Custom title", nav.Texts());
            Assert.DoesNotContain("Root title", nav.Texts());
            ClickItem(nav, "P");
            // The save button is hidden on the sub page and shown again once back on the root.
            Assert.False(HeaderButton(nav, "savebtn").IsShown());
            nav.GoBack();
            Assert.True(HeaderButton(nav, "savebtn").IsShown());
            // Clears the log so the next assertion sees only the calls caused by the save click.
            TestHost.NativeCalls.Clear();
            Click(HeaderButton(nav, "savebtn"));
            Assert.Equal(new[] { "SaveNewServer", "ClosePane" }, Calls());
            var box = (AutoSuggestBox)nav.FindName("searchBar");
            Assert.Equal((true, "Find"), (box.IsShown(), box.PlaceholderText));
            box.Text = "ab";
            TestHost.Drain();
            var suggestion = box.All<ListViewItem>().Single();
            new SelectorItemAutomationPeer(suggestion).Select();
            new AutoSuggestBoxAutomationPeer(box).Invoke();
            // Skip(2) passes over the save calls. SelectedItem.Type carries the event kind and
            // Payload the text, and choosing "abc" raises another TextChanged before the query is
            // submitted.
            Assert.Equal(new[] { "TextChanged:ab", "SuggestionChosen:abc", "TextChanged:abc", "QuerySubmitted:abc" },
                TestHost.NativeCalls.Skip(2).Select(c => c.Args.SelectedItem.Type + ":" + c.Args.Payload));
        }

        [Fact]
        public void J11_ReloadEditModeFirstGroupAndRightTaps()
        {
            Start();
            var g = Group("Root", new Item { Key = "P", DisplayName = "Open", Type = "PageGroup", Group = Group("Sub", It("S", "Default")) }, It("A", "Default"));
            // The callback adds an item to the live group; ReloadDataAsync must run it and rebuild
            // the page for "New" to appear.
            g.ReloadCallbackAsync = () => { g.Settings[0].Items.Add(It("New", "Default")); return Task.CompletedTask; };
            var nav = Nav(g);
            nav.ReloadDataAsync().Wait();
            Assert.Contains("New name", nav.Texts());
            nav.EditModeAsync().Wait();
            ClickItem(nav, "A");
            // A second click on A still yields exactly one "SelectItem" call in edit mode.
            ClickItem(nav, "A");
            Assert.Equal("A", TestHost.NativeCalls.Single(c => c.Name == "SelectItem").Args.SelectedItem.Key);
            // Targets the content control bound to item New, not its SelectorItem container; the
            // right tap records "RightTappedItem" with New as SelectedItem.
            Raise(((DependencyObject)Page(nav)).All<ContentControl>().First(c => (c.DataContext as Item)?.Key == "New" && c is not SelectorItem), "RaiseRightTapped", new RightTappedRoutedEventArgs());
            Raise((UIElement)((Border)nav.FindName("header")).Child, "RaiseRightTapped", new RightTappedRoutedEventArgs());
            Assert.Equal(new[] { "SelectItem", "RightTappedItem", "RightTappedHeader" }, Calls());
            Assert.Equal("New", TestHost.NativeCalls[1].Args.SelectedItem.Key);
            // Waits out the selection throttle before GotoFirstGroup opens the sub page of the
            // first PageGroup item, P.
            Thread.Sleep(320);
            nav.GotoFirstGroup();
            Assert.Contains("S name", nav.Texts());
        }

        /// <summary>
        /// Runtime object for a grid cell. StartAnimator stores the completion callback instead of
        /// running it, so the test decides when the selection finishes.
        /// </summary>
        sealed class AnimatedCell : Grid, IUIViewHasAnimator, IUIViewLazyer
        {
            public Action Pending;
            public void StartAnimator(Action completedCallback) => Pending = completedCallback;
            public string Id => "anim";
            public IIndicator Indicator { get; set; }
            public UIElement CreateView => this;
            public bool NoCache { get; set; }
            public event EventHandler<UIViewLazyerEventArgs> Selected { add { } remove { } }
        }

        [Fact]
        public void J12_GridPageBatchesHeaderSizeAndAnimator()
        {
            var header = new TextBlock { Text = "Grid header" };
            Start(more: o => o.UIElementGettr = i => i.DefaultValue == "Head" ? header : null);
            var cell = new AnimatedCell();
            // 45 items: the grid shows 20 at first and adds another 20 per accepted scroll to the
            // end.
            var items = Enumerable.Range(0, 45).Select(i => It("I" + i, "Default")).ToArray();
            // Width 300 with Ratio 1.5 gives a height of 300 / 1.5 = 200, while cells without a
            // width keep NaN.
            items[0].Extension = new PlatformExtension { Common = new PlatformExtension.CommonExtension { Width = 300, Ratio = 1.5 } };
            items[1] = new Item { Key = "Anim", Type = "NativeHandler", DefaultValue = "Animated", RuntimeObj = cell };
            var g = Group("Grid" + Guid.NewGuid(), items);
            g.UseGrid = "True";
            g.Extension = new PlatformExtension { iOS = new PlatformExtension.IOSExtension { HeaderType = "Head" } };
            var nav = Nav(g);
            var grid = Assert.IsType<SettingsGridViewController>(Page(nav)).All<GridView>().Single();
            var cells = grid.All<GridViewItem>().ToArray();
            Assert.Equal(20, cells.Length);
            Assert.Same(header, grid.Header);
            var first = (ContentControl)cells[0].ContentTemplateRoot;
            Assert.Equal((300.0, 200.0, double.NaN), (first.Width, first.Height, ((ContentControl)cells[2].ContentTemplateRoot).Width));
            var sv = grid.All<ScrollViewer>().First();
            // A scroll within about a second of the last load adds nothing; only after the 1010 ms
            // wait does the next scroll raise the count from 20 to 40.
            sv.ChangeView(null, sv.ScrollableHeight - 10, null);
            Assert.Equal(20, grid.All<GridViewItem>().Count());
            Thread.Sleep(1010);
            sv.ChangeView(null, sv.ScrollableHeight - 20, null);
            Assert.Equal(40, grid.All<GridViewItem>().Count());
            Thread.Sleep(320);
            // Selecting the animated cell calls StartAnimator first; its handler "Animated" runs
            // only when Pending is invoked.
            new SelectorItemAutomationPeer(cells[1]).Invoke();
            Assert.Empty(TestHost.NativeCalls);
            cell.Pending();
            Assert.Equal("Animated", TestHost.NativeCalls.Single().Name);

            // Reload resets the grid to its first batch of 20. The later batch puts items[20] at
            // index 20, so batches follow the source order.
            nav.ReloadDataAsync().Wait();
            Assert.Equal(20, grid.All<GridViewItem>().Count());
            Thread.Sleep(1010);
            sv.ChangeView(null, sv.ScrollableHeight, null);
            Assert.Equal((40, items[20]), (grid.All<GridViewItem>().Count(), grid.All<GridViewItem>().ElementAt(20).Content));

            var hub = new Hub();
            // The hub is set on the current options directly, after Start; the grid page
            // subscribes when shown and unsubscribes when removed from the window.
            Initializer.CurrentOption.EventHub = hub;
            g = Group("Grid" + Guid.NewGuid(), It("A", "Default"));
            g.UseGrid = "True";
            nav = Nav(g);
            var page = Page(nav);
            Window.Current.Content = null;
            Assert.DoesNotContain(page, hub.Listeners);
            TestHost.Show(nav);
            Assert.Contains(page, hub.Listeners);
        }

        [Fact]
        public void EditGroupRuntimeSettingsWinOverAccessor()
        {
            Start();
            TestHost.Settings.Values["A"] = "False";
            var g = Group("ServerEdit", It("A", "ToggleSwitch"), It("B", "ToggleSwitch", "True"));
            // The runtime "True" for A beats the stored "False"; B has no runtime entry and shows
            // its default "True".
            g.RuntimeSettings = new Dictionary<string, string> { ["A"] = "True" };
            var nav = Nav(g);
            var ts = nav.All<ToggleSwitch>().Where(t => t.IsShown()).ToArray();
            Assert.Equal((true, true), (ts[0].IsOn, ts[1].IsOn));
            new ToggleSwitchAutomationPeer(ts[0]).Toggle();
            // Toggling A writes "False" to both RuntimeSettings and the accessor, and the shown
            // group becomes SettingsViewController.EditGroup.
            Assert.Equal(("False", "False"), (g.RuntimeSettings["A"], TestHost.Settings.Values["A"]));
            Assert.Same(g, SettingsViewController.EditGroup);
        }

        [Fact]
        public void NavOnLoadDefersFirstPageAndUseGridNeedsExactTrue()
        {
            Start();
            var g = Group("Root", It("A", "Default"));
            // With NavOnLoad the constructor does not navigate, so the frame stays empty until the
            // controller is shown.
            g.RuntimeFlags = new Dictionary<string, string> { ["NavOnLoad"] = "True" };
            // Lower-case "true" does not enable the grid; the page is still a
            // SettingsViewController.
            g.UseGrid = "true";
            var nav = new SettingsUINavigationController(g);
            Assert.Null(Page(nav));
            TestHost.Show(nav);
            Assert.IsType<SettingsViewController>(Page(nav));
            Assert.Contains("A name", nav.Texts());
        }

        [Fact]
        public void EmptyFieldsLeaveThePageAsItIs()
        {
            Start();
            // A group without Settings renders only its title.
            var g = new SetttingsGroup { Key = "Root", DisplayName = "Root title" };
            Assert.Equal(new[] { "Root title" }, Nav(g).Texts());
            TestHost.Settings.Values["Q"] = "Gone";
            // Edge cases: a PageGroup without a Group does nothing when clicked, an empty TimeSpan
            // shows empty text, and a stored value matching no choice leaves the combo unselected.
            var nav = Nav(Group("Root", new Item { Key = "P", Type = "PageGroup" }, It("T", "TimeSpan", ""), It("Q", "MultiValue", "SD", It("SD", null))));
            ClickItem(nav, "P");
            Assert.False(nav.CanGoback);
            Assert.Empty(TestHost.NativeCalls);
            Assert.Null(nav.All<ComboBox>().Single().SelectedItem);
            Assert.Equal("", nav.All<TimeSpanCellControl>().Single().All<TextBlock>().Last().Text);
        }

        [Fact]
        public void CustomGroupButtonsSlideTransitionAndBackCallback()
        {
            // SlideFrameTransition and Platform "Droid" are set globally; the group's own
            // CustomGroup flag is set below.
            Start(more: o => { o.RuntimeFlags = new Dictionary<string, string> { ["SlideFrameTransition"] = "True" }; o.Platform = "Droid"; });
            int back = 0;
            var g = Group("Root", new Item { Key = "P", DisplayName = "Open", Type = "PageGroup", Group = Group("Sub", It("S", "Default")) }, It("T", "ToggleSwitch"), It("X", "TextBox"));
            g.RuntimeFlags = new Dictionary<string, string> { ["CustomGroup"] = "True" };
            g.Extension = new PlatformExtension { Droid = new PlatformExtension.DroidExtension { CanBack = "True", GoBackCallback = () => back++ } };
            var nav = Nav(g);
            Assert.Equal(new[] { "Root title", "Root section", "Open", "T name", "X name" }, nav.Texts());
            Assert.True(nav.CanGoback);
            Thread.Sleep(320);
            // In this layout the PageGroup and ToggleSwitch rows become visible buttons: index 0
            // opens P, and index 1 toggles T.
            var btns = ((DependencyObject)Page(nav)).All<Button>().Where(b => b.IsShown()).ToArray();
            Click(btns[1]);
            Assert.Equal("True", TestHost.Settings.Values["T"]);
            Click(btns[0]);
            TestHost.Drain();
            Assert.Contains("S name", nav.Texts());
            nav.GoBack();
            // The first GoBack, on the sub page, has run GoBackCallback once.
            Assert.Equal(1, back);
            nav.GoBack();
            TestHost.Drain();
            // Only after the second GoBack and a drain is the root shown again, with no history
            // left.
            Assert.Contains("Open", nav.Texts());
            Assert.False(nav.CanGoback);
        }
}
}
