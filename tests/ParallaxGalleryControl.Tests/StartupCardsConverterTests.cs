/*
 * Tests that start a shared test host with chosen options, build the card controls from JSON text,
 * and check the text, progress bars and buttons they show. They also cover the converters and
 * helper extensions the cards rely on. TestHost.Start fills Initializer.CurrentOption, which holds
 * the translator, placeholder getter, brush hooks and bits width that every converter reads.
 * Because that option is shared, a test that needs a hook sets it itself, and a test that changes
 * a hook in mid-test sets it back. Conv goes through FuncConverter, so these tests exercise the
 * same lookup that XAML bindings use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using dalnefen.Toolkit14;
using Newtonsoft.Json.Linq;
using Windows.Foundation;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Automation.Peers;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Shapes;
using Xunit;
using static dalnefen.Toolkit14.SetttingsGroup;

namespace ParallaxGalleryControl.Tests
{
    public class StartupCardsConverterTests
    {
        /// <summary>
        /// Calls FuncConverter with a parameter such as "Name_param", a target type of object and
        /// an empty language.
        /// </summary>
        static object Conv(string parameter, object value) => new FuncConverter().Convert(value, typeof(object), parameter, "");

        /// <summary>Starts the host with a getter that puts a "thumb" text into the card placeholder whose key is <paramref name="card"/>.</summary>
        static void StartWithThumb(string card) => TestHost.Start(more: o => (o.Translator, o.UIElementGettr) = (null, i => i.Key == card && i.Type == "UIElement" ? new TextBlock { Text = "thumb of " + ((JObject)i.RuntimeObj)?["Title"] } : null));

        /// <summary>
        /// Resolves the library's source folder from this test file's compile-time path. The test
        /// therefore reads the repository's source files, not the build output.
        /// </summary>
        static string SourceDir([System.Runtime.CompilerServices.CallerFilePath] string me = "") => System.IO.Path.GetFullPath(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(me), "../../src/ParallaxGalleryControl"));

        /// <summary>
        /// Serializes an anonymous object to JSON text, which is the form the card constructors and
        /// Update accept.
        /// </summary>
        static string Card(object fields) => JObject.FromObject(fields).ToString();

        [Fact]
        public void J1_StartUp_SetsHooks_RegistersEveryConverterNameUsed_RoutesAndRaisesBrushChanged()
        {
            Func<string, string> translator = s => s;
            // Clearing the registry first shows that Start itself registers the converters, so a
            // registration left over from an earlier test cannot count.
            FuncConverter.Converters.Clear();
            TestHost.Start(more: o => o.Translator = translator);
            Assert.Same(TestHost.Settings, Initializer.CurrentOption.DefaultSettingsAccessor);
            Assert.Same(translator, Initializer.CurrentOption.Translator);

            // Collects every "SomethingConverter_" token used in the library's XAML files and in
            // four code files. For example, "JObjectDoubleVConverter_PercentageDouble" yields
            // "JObjectDoubleVConverter". Every name found must be registered, so a new binding
            // name in markup fails here until it is registered.
            var src = SourceDir();
            var names = Directory.GetFiles(src, "*.xaml").Concat(new[] { "MediaSessionControl.cs", "GenericJSON2Control.uno.cs", "GenericJSON2Control.xaml.cs", "GenericJSON2Control.Bindings.cs" }.Select(f => System.IO.Path.Combine(src, f)))
                .SelectMany(f => Regex.Matches(File.ReadAllText(f), @"\b([A-Za-z0-9]+Converter)_").Select(m => m.Groups[1].Value))
                .Distinct().ToList();
            // Checking two known names keeps the regex from matching nothing, which would let
            // Assert.All pass on an empty list.
            Assert.Contains("JObjectDoubleVConverter", names);
            Assert.Contains("BarPositionConverter", names);
            Assert.All(names, n => Assert.True(FuncConverter.Converters.ContainsKey(n), n));

            // "Name_param" calls that converter with "param"; an unknown name or no underscore hands the value back.
            Assert.Equal(new Thickness(3), Conv("BoolToThicknessConverter_3-0", true));
            // An unknown name returns the value unchanged, and so does a known name with no
            // underscore. A trailing underscore with an empty parameter still runs the converter.
            Assert.Equal("abc", Conv("NoSuchConverter_x", "abc"));
            Assert.Equal("abc", Conv("UpperConverter", "abc"));
            Assert.Equal("ABC", Conv("UpperConverter_", "abc"));

            var brush = new SolidColorBrush(Colors.Black);
            (string, Brush) raised = default;
            // The handler keeps only the last raised pair. It is removed right after the call so
            // that later brush changes cannot write into this local.
            TypedEventHandler<string, Brush> h = (n, b) => raised = (n, b);
            Initializer.CurrentOption.BrushChanged += h;
            Initializer.ChangeBrush("Capsule", brush);
            Initializer.CurrentOption.BrushChanged -= h;
            Assert.Equal(("Capsule", (Brush)brush), raised);
        }

        [Fact]
        public void J17_GenericJSON2Control_ShowsFields_Placeholder_Buttons_Update_Debug()
        {
            // Only the placeholder keyed "GenericJSON2Control" gets a text, built from the item's
            // Title. Every other placeholder gets null.
            StartWithThumb("GenericJSON2Control");
            var card = TestHost.Show(new GenericJSON2Control(Card(new
            {
                Title = "Film",
                PercentageDouble = 42,
                Bits = "0011100",
                Subtitle = "Sub",
                Tag1 = "HD",
                Tag3 = "",
                DateTime = DateTime.UtcNow.AddDays(-2),
                Seconds = 7200,
                Season = 1,
                Episode = 5,
                Button1 = new { Key = "Play", DisplayName = "Play it" },
            })));
            // Season 1 and Episode 5 combine into "S01E05", a date two days back reads "2 days
            // ago", and 7200 seconds reads "2 hours". The empty Tag3 adds no text.
            Assert.Equal(new[] { "thumb of Film", "Film", "Sub", "S01E05", "HD", "2 days ago", "2 hours", "Play it" }, card.Texts().ToArray());
            var bar = card.All<ProgressBar>().Single();
            Assert.True(bar.IsShown());
            Assert.Equal(42, bar.Value);
            Assert.Equal("0011100", card.All<ProgressBarBits>().Single().Bits);

            ITranslatable clicked = null;
            card.ButtonClicked += (s, t) => clicked = t;
            var button = card.All<Button>().Single();
            Assert.Equal("Play it", button.Content);
            new ButtonAutomationPeer(button).Invoke();
            Assert.Equal("Play", clicked?.Key);

            // Update replaces the whole item, so fields missing from the new JSON disappear and
            // the progress bar hides. The placeholder keeps the text built from the first Title.
            card.Update(Card(new { Title = "Next" }));
            Assert.Equal(new[] { "thumb of Film", "Next" }, card.Texts().ToArray());
            Assert.False(bar.IsShown());
            Assert.Equal(new Thickness(0), ((Border)card.Content).BorderThickness);
            // Update(true) marks the card selected, which shows as a border of thickness 3;
            // unselected, the thickness is 0.
            card.Update(true);
            Assert.Equal(new Thickness(3), ((Border)card.Content).BorderThickness);
            // German formatting uses a comma as the decimal separator, and 42.5 must still reach
            // the bar as 42.5 and keep it shown.
            TestHost.InCulture("de-DE", () =>
            {
                var progress = TestHost.Show(new GenericJSON2Control(Card(new { Title = "F", PercentageDouble = 42.5 }))).All<ProgressBar>().Single();
                Assert.True(progress.IsShown() && progress.Value == 42.5);
            });

            // Restarts with a getter whose panel has its own button. The content filter below then
            // picks the card's "Go" button, not the placeholder's.
            TestHost.Start(more: o => (o.Translator, o.UIElementGettr) = (null, i => i.Type != "UIElement" ? null : new StackPanel { Children = { new TextBlock { Text = "thumb" }, new Button { Tag = "plain" } } }));
            // The card is built empty and filled by Update before it is shown, so Update works
            // before the control is loaded.
            var blank = new GenericJSON2Control();
            blank.Update(Card(new { Title = "Blank", Button1 = new { Key = "Go", DisplayName = "Go" } }));
            blank.ButtonClicked += (s, t) => clicked = t;
            TestHost.Show(blank);
            new ButtonAutomationPeer(blank.All<Button>().Single(b => "Go".Equals(b.Content))).Invoke();
            // The placeholder's text comes first in the card's texts.
            Assert.Equal(("Go", "thumb"), (clicked.Key, blank.Texts().First()));
        }

        [Fact]
        public void J18_GenericJSONControl_ShowsTitleSubtitleAndATagPerTagField()
        {
            // Only placeholders keyed "GenericJSONControl" get the thumb text.
            StartWithThumb("GenericJSONControl");
            // Each field whose name starts with "Tag_" becomes a tag, in JSON order. "Other" shows
            // nothing.
            var card = TestHost.Show(new GenericJSONControl(Card(new { Title = "Film", Subtitle = "Sub", Tag_a = "HD", Other = "x", Tag_b = "5.1" })));
            Assert.Equal(new[] { "thumb of Film", "Film", "Sub", "HD", "5.1" }, card.Texts().ToArray());
            card.Update(Card(new { Title = "Next", Tag_c = "4K" }));
            // Drain lets queued UI work finish before the texts are read.
            TestHost.Drain();
            // After the update the missing Subtitle keeps its slot as an empty text, and only the
            // new Tag_c tag remains.
            Assert.Equal(new[] { "thumb of Film", "Next", "", "4K" }, card.Texts().ToArray());
            card.Update(true);
            Assert.Equal(new Thickness(3), ((Border)card.Content).BorderThickness);
        }

        [Fact]
        public void J19_MediaSessionControl_ShowsFileName_Progress_Bits_Email_Badges()
        {
            // Only placeholders keyed "MediaSessionControl" get the thumb text.
            StartWithThumb("MediaSessionControl");
            var card = TestHost.Show(new MediaSessionControl(Card(new
            {
                Title = "T",
                MediaFileName = "a.mkv",
                PercentageDouble = 30,
                PercentageTicksDouble = 60,
                Bits = "0011100",
                Email = "me@x.org",
                Season = 2,
                Episode = 12,
                DeviceModel = "",
                Size = "1 GB",
            })));
            // The file name stands where the title would be, the empty DeviceModel adds no text,
            // and Season 2 and Episode 12 give "S02E12".
            Assert.Equal(new[] { "thumb of T", "a.mkv", "me@x.org", "S02E12", "1 GB" }, card.Texts().ToArray());
            // There are two bars, for the percentage and the ticks percentage, in that order.
            Assert.Equal(new[] { 30.0, 60.0 }, card.All<ProgressBar>().Select(p => p.Value).ToArray());
            Assert.Equal("0011100", card.All<ProgressBarBits>().Single().Bits);
            card.Update(Card(new { MediaFileName = "b.mkv" }));
            // After the update, one text slot stays with an empty string.
            Assert.Equal(new[] { "thumb of T", "b.mkv", "" }, card.Texts().ToArray());
            card.Update(true);
            Assert.Equal(new Thickness(3), ((Border)card.Content).BorderThickness);
        }

        [Fact]
        public void J20_MediaIndexConfigControl_ShowsItsGroupAsJson()
        {
            TestHost.Start();
            // The control shows its settings group serialized as JSON in a single text block. The
            // test parses that text back to check the values.
            var group = new SetttingsGroup { Key = "Index", RuntimeFlags = new() { ["a"] = "True" } };
            var view = TestHost.Show(new MediaIndexConfigControl(group));
            var shown = JObject.Parse(view.Texts().Single());
            Assert.Equal("Index", (string)shown["Key"]);
            Assert.Equal("True", (string)shown["RuntimeFlags"]["a"]);
        }

        [Fact]
        public void J21_ProgressBarBits_RunsBecomeStarColumns()
        {
            TestHost.Start();
            var bits = new ProgressBarBits { Background = new SolidColorBrush(Colors.Silver), Foreground = new SolidColorBrush(Colors.Green), Bits = "0011100" };
            var grid = (Grid)bits.Content;
            // "0011100" has runs of 2, 3 and 2 out of 7 characters, so the star widths are 2/7,
            // 3/7 and 2/7. There is one rectangle per run, filled with Background for '0' runs and
            // Foreground for '1' runs.
            Assert.Equal(new[] { 2 / 7.0, 3 / 7.0, 2 / 7.0 }, grid.ColumnDefinitions.Select(c => c.Width.Value).ToArray());
            Assert.All(grid.ColumnDefinitions, c => Assert.True(c.Width.IsStar));
            var rects = grid.Children.Cast<Rectangle>().ToList();
            Assert.Equal(new[] { 0, 1, 2 }, rects.Select(Grid.GetColumn).ToArray());
            Assert.Equal(new[] { bits.Background, bits.Foreground, bits.Background }, rects.Select(r => r.Fill).ToArray());
            // Setting Bits to an empty string removes every run rectangle.
            bits.Bits = "";
            Assert.Empty(grid.Children);
        }

        [Fact]
        public void J22_ByteToColor_Scale_SelectedTextColor_ToBrush()
        {
            // With no host width, the parameter "20" sets the row width. With 10-unit cells, two
            // fit per row, so the third bit of "101" wraps to (0,10), while the first '1' sits at
            // (0,0). The four lines lie between the two rectangles.
            TestHost.Start(more: o => o.BitsRenderWidth = null);
            var g = (GeometryGroup)new ByteToColorConverter().Convert("101", null, "20", "");
            Assert.Equal(new[] { "RectangleGeometry", "LineGeometry", "LineGeometry", "LineGeometry", "LineGeometry", "RectangleGeometry" }, g.Children.Select(c => c.GetType().Name).ToArray());
            Assert.Equal(new Rect(0, 0, 10, 10), ((RectangleGeometry)g.Children[0]).Rect);
            Assert.Equal(new Point(10, 0), ((LineGeometry)g.Children[1]).StartPoint);
            Assert.Equal(new Rect(0, 10, 10, 10), ((RectangleGeometry)g.Children[5]).Rect);
            // a positive width from the host overrides the parameter
            Initializer.CurrentOption.BitsRenderWidth = () => 630;
            // With a width of 630 from the host, the third bit stays on the first row, at x = 20.
            Assert.Equal(new Rect(20, 0, 10, 10), ((RectangleGeometry)((GeometryGroup)new ByteToColorConverter().Convert("101", null, "20", "")).Children[5]).Rect);
            // Resets the shared hook so that later tests fall back to the parameter.
            Initializer.CurrentOption.BitsRenderWidth = null;

            var scale = new ScaleConverter();
            // The value is multiplied by the parameter, 10 × 1.5 = 15, and a zero input gives NaN
            // instead of 0.
            Assert.Equal(15.0, scale.Convert(10.0, null, "1.5", ""));
            Assert.Equal(double.NaN, scale.Convert(0.0, null, "1.5", ""));
            Assert.Equal(Colors.Black, ((SolidColorBrush)new SelectedTextColorConverter().Convert(true, null, null, "")).Color);
            Assert.Equal(Colors.White, ((SolidColorBrush)new SelectedTextColorConverter().Convert(false, null, null, "")).Color);
            // ToBrush reads "#FF8001" as red 0xFF, green 0x80 and blue 0x01 with alpha 200, not an
            // opaque colour.
            Assert.Equal(Color.FromArgb(200, 0xFF, 0x80, 0x01), ((SolidColorBrush)"#FF8001".ToBrush()).Color);
        }

        [Fact]
        public void J23_RateLimitor_LetsOneCallInPerDuration()
        {
            // RateLimitor keeps its state in a static, so a fresh key per run keeps other tests
            // and earlier runs from counting.
            var key = "J23_" + Guid.NewGuid();
            Assert.True(RateLimitor.CanEnter(key, TimeSpan.FromMilliseconds(100)));
            Assert.False(RateLimitor.CanEnter(key, TimeSpan.FromMilliseconds(100)));
            Assert.True(RateLimitor.CanEnter("other" + key, TimeSpan.FromMilliseconds(100)));
            // Waiting longer than the 100 ms window lets the same key in again.
            System.Threading.Thread.Sleep(150);
            Assert.True(RateLimitor.CanEnter(key, TimeSpan.FromMilliseconds(100)));
        }

        [Fact]
        public void J24_IsRuntimeFlagOn_GroupFlagFirst_ThenGlobal()
        {
            // A flag set in the group wins over the global getter, a missing flag falls back to
            // the getter, and a null getter counts as off. The dictionary overload reads only its
            // own entry and treats a null dictionary as off.
            var group = new SetttingsGroup { RuntimeFlags = new() { ["A"] = "false" } };
            Assert.False(group.IsRuntimeFlagOn("A", () => true));
            Assert.True(group.IsRuntimeFlagOn("B", () => true));
            Assert.False(group.IsRuntimeFlagOn("B", null));
            Assert.True(new Dictionary<string, string> { ["B"] = "True" }.IsRuntimeFlagOn("B"));
            Assert.False(((Dictionary<string, string>)null).IsRuntimeFlagOn("B"));
        }

        [Fact]
        public void J25_ExtInternal_FindVisualChild_BuildMenu_Translate()
        {
            TestHost.Start(more: o => o.Translator = k => k == "Hello" ? "Hallo" : k);
            var inner = new Button { Tag = "inner" };
            var late = new Button { Tag = "late" };
            var root = new StackPanel { Children = { new Border { Child = new ContentControl { Content = inner } }, late, new ToggleSwitch() } };
            // The inner button is nested deeper than "late" but comes first in child order, so the
            // search returns the first match in tree order, not the shallowest.
            Assert.Same(inner, root.FindVisualChild<Button>());
            Assert.Same(late, root.FindVisualChild<Button>(b => (string)b.Tag == "late"));
            // The second type argument narrows the search to a ToggleSwitch inside the Control
            // matches.
            Assert.IsType<ToggleSwitch>(root.FindVisualChild<Control, ToggleSwitch>());
            Assert.Equal(new UIElement[] { inner, late }, root.FindVisualChilds<Button>().ToArray());

            string chosen = null;
            TestHost.Show(root);
            // Opens a flyout anchored on "late" whose labels come from the mapping. Invoking an
            // item passes the original string to the callback and closes the popup.
            new[] { "Hello", "Bye" }.BuildMenu(s => chosen = s, s => s.ToUpper(), late, null);
            var popup = VisualTreeHelper.GetOpenPopups(Window.Current).Single();
            var items = popup.Child.All<MenuFlyoutItem>().ToList();
            Assert.Equal(new[] { "HELLO", "BYE" }, items.Select(i => i.Text).ToArray());
            new MenuFlyoutItemAutomationPeer(items[1]).Invoke();
            Assert.Equal("Bye", chosen);
            Assert.Empty(VisualTreeHelper.GetOpenPopups(Window.Current));

            // Translate: the translation, else DisplayName, else Key
            Assert.Equal("Hallo", Conv("ButtonContentConverter_", new Item { Key = "Hello", DisplayName = "Hi" }));
            Assert.Equal("Hi", Conv("ButtonContentConverter_", new Item { Key = "Other", DisplayName = "Hi" }));
            Assert.Equal("Other", Conv("ButtonContentConverter_", new Item { Key = "Other" }));
        }

        [Fact]
        public void J26_FindParent_ReturnsNearestAncestorOfType()
        {
            var leaf = new TextBlock();
            var near = new Border { Child = leaf };
            var far = new Border { Child = new Grid { Children = { near } } };
            // The search starts at the element's parent, so calling it from "near" skips "near"
            // itself and the Grid and returns the outer Border.
            Assert.Same(near, UIHelper.FindParent<Border>(leaf));
            Assert.Same(far, UIHelper.FindParent<Border>(near));
            Assert.Null(UIHelper.FindParent<ScrollViewer>(leaf));
            Assert.Same(near, leaf.FindParent<Border>());
        }

        [Fact]
        public void J27_SampleControl_And_GlobalStaticResources()
        {
            TestHost.Start();
            Assert.Equal(new[] { "hello from sample control!" }, TestHost.Show(new SampleControl()).Texts().ToArray());
            // Initialize must run before the accent colour can be resolved through Uno's resource
            // resolver.
            GlobalStaticResources.Initialize();
            Assert.IsType<Color>(Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("SystemAccentColor", typeof(Color), null));
        }

        [Fact]
        public void JsonFields_MissingOrEmpty_CollapseAndGiveEmptyText()
        {
            TestHost.Start();
            // Covers an empty string, the string "0", plain text, a zero number of seconds, a
            // Season without an Episode and an unparsable date.
            var item = JObject.Parse(@"{""Empty"":"""",""Zero"":""0"",""Text"":""x"",""Seconds"":0,""Season"":1,""DateTime"":""yesterday""}");
            Assert.Equal(Visibility.Collapsed, Conv("JObjectVConverter_Missing", item));
            Assert.Equal(Visibility.Collapsed, Conv("JObjectVConverter_Empty", item));
            // The string "0" is visible to the text visibility converter, but the double converter
            // hides both 0 and text that is not a number.
            Assert.Equal(Visibility.Visible, Conv("JObjectVConverter_Zero", item));
            Assert.Equal(Visibility.Collapsed, Conv("JObjectDoubleVConverter_Zero", item));
            Assert.Equal(Visibility.Collapsed, Conv("JObjectDoubleVConverter_Text", item));
            Assert.Equal(0.0, Conv("JObjectDoubleConverter_Missing", item));
            Assert.Equal("", Conv("JObjectConverter_Missing", item));
            // Zero seconds, an unparsable date, a Season with no Episode and a missing Button1
            // each give empty text. With no tag fields, the result is an empty array.
            Assert.Equal("", Conv("JObjectConverter_Seconds", item));
            Assert.Equal("", Conv("JObjectConverter_DateTime", item));
            Assert.Equal("", Conv("JObjectConverter_SE", item));
            Assert.Equal("", Conv("JObjectConverter_Button1", item));
            Assert.Equal(Array.Empty<string>(), Conv("JObjectConverter_Tags", item));
        }

        [Fact]
        public void BadInput_NonBooleanFlag_ShortColour_Throw()
        {
            // Flag values must parse as booleans: "yes" and "1" throw FormatException, and so does
            // a three-digit colour.
            Assert.Throws<FormatException>(() => new SetttingsGroup { RuntimeFlags = new() { ["A"] = "yes" } }.IsRuntimeFlagOn("A", () => false));
            Assert.Throws<FormatException>(() => new Dictionary<string, string> { ["A"] = "1" }.IsRuntimeFlagOn("A"));
            Assert.Throws<FormatException>(() => "#FFF".ToBrush());
            TestHost.Start();
            // TextColor holds red, green, blue and alpha as fractions from 0 to 1 joined by '_'.
            // So 1 → 255, 0 → 0 and 0.5 → 127.
            var red = new Item { Extension = new PlatformExtension { iOS = new PlatformExtension.IOSExtension { TextColor = "1_0_0_0.5" } } };
            Assert.Equal(Color.FromArgb(127, 255, 0, 0), ((SolidColorBrush)Conv("TextColorConverter_", red)).Color);
            // With fewer than four parts, the converter returns null.
            red.Extension.iOS.TextColor = "1_0";
            Assert.Null(Conv("TextColorConverter_", red));
        }
    }
}
