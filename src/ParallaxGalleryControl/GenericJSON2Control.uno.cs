/*
 * Builds the control's visual tree in code: a rounded border around a two-column grid holding a
 * placeholder cell, a details column (title, progress bar, bit bar, text lines, scrollable lines)
 * and a bottom-right horizontal strip of badges and content slots. Almost every element binds
 * one-way to the control's Item property through the shared FuncConverter. The bindings differ
 * only by their converter parameter strings. The converter must be in Resources before any binding
 * is made.
 */
using System;
using Windows.UI;
using Windows.UI.Text;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Humanizer;
using Humanizer.Localisation;

namespace ParallaxGalleryControl
{
    public sealed partial class GenericJSON2Control : UserControl, INotifyPropertyChanged, JSONViewUpdater
    {
        private void InitializeComponent()
        {
            Resources["FuncConverter"] = new FuncConverter();

            var root = new Border
            {
                Padding = new Thickness(12),
                BorderBrush = new SolidColorBrush(Colors.White),
                CornerRadius = new CornerRadius(12)
            };

            var grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            placeholder = new Grid { Name = "placeholder" };
            grid.Children.Add(placeholder);

            var details = new StackPanel { Margin = new Thickness(6, 12, 0, 0) };

            var title = new TextBlock { FontWeight = FontWeights.Bold, TextWrapping = TextWrapping.Wrap };
            SetItemBinding(title, TextBlock.TextProperty, "JObjectConverter_Title");
            details.Children.Add(title);

            var progress = new ProgressBar { Margin = new Thickness(0, 6, 0, 0), Maximum = 100 };
            SetItemBinding(progress, UIElement.VisibilityProperty, "JObjectDoubleVConverter_PercentageDouble");
            SetItemBinding(progress, RangeBase.ValueProperty, "JObjectDoubleConverter_PercentageDouble");
            details.Children.Add(progress);

            var bits = new ProgressBarBits
            {
                Height = 12,
                Background = new SolidColorBrush(Colors.Silver),
                Foreground = new SolidColorBrush(Colors.LightGreen)
            };
            SetItemBinding(bits, ProgressBarBits.BitsProperty, "JObjectConverter_Bits");
            details.Children.Add(bits);

            details.Children.Add(CreateItemText("JObjectConverter_Subtitle", "JObjectVConverter_Subtitle", false));
            details.Children.Add(CreateItemText("JObjectConverter_SubtitleWrap", "JObjectVConverter_SubtitleWrap", true));
            details.Children.Add(CreateItemText("JObjectConverter_Subtitle2", "JObjectVConverter_Subtitle2", false));
            details.Children.Add(CreateItemText("JObjectConverter_Subtitle3", "JObjectVConverter_Subtitle3", false));
            details.Children.Add(CreateItemText("JObjectConverter_Subtitle6", "JObjectVConverter_Subtitle6", false));
            details.Children.Add(CreateItemText("JObjectConverter_Subtitle5", "JObjectVConverter_Subtitle5", false));

            var linesViewer = new ScrollViewer
            {
                MaxHeight = 120,
                Content = CreateItemText("JObjectConverter_Lines", "JObjectVConverter_Lines", false)
            };
            SetItemBinding(linesViewer, UIElement.VisibilityProperty, "JObjectVConverter_Lines");
            details.Children.Add(linesViewer);

            Grid.SetColumn(details, 1);
            grid.Children.Add(details);

            var badges = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 6 };
            badges.Children.Add(CreateBadge(Colors.Silver, "JObjectConverter_SE", "JObjectVConverter_Season", false));
            badges.Children.Add(CreateBadge(Colors.LightBlue, "JObjectConverter_Tag1", "JObjectVConverter_Tag1", false));
            badges.Children.Add(CreateBadge(Colors.Green, "JObjectConverter_Tag2", "JObjectVConverter_Tag2", false));
            badges.Children.Add(CreateBadge(Colors.LightCoral, "JObjectConverter_Tag3", "JObjectVConverter_Tag3", false));
            badges.Children.Add(CreateBadge(Colors.Transparent, "JObjectConverter_Tag5", "JObjectVConverter_Tag5", false));
            badges.Children.Add(CreateBadge(Colors.Transparent, "JObjectConverter_TagE", "JObjectVConverter_TagE", false));
            badges.Children.Add(CreateBadge(Colors.Transparent, "JObjectConverter_DateTime", "JObjectVConverter_DateTime", true));
            badges.Children.Add(CreateBadge(Colors.Transparent, "JObjectConverter_Seconds", "JObjectVConverter_Seconds", true));
            badges.Children.Add(CreateItemContent("JObjectConverter_Button1", "JObjectVConverter_Button1"));
            badges.Children.Add(CreateItemContent("JObjectConverter_Button2", "JObjectVConverter_Button2"));
            badges.Children.Add(CreateItemContent("JObjectConverter_Button3", "JObjectVConverter_Button3"));

            var badgeViewer = new ScrollViewer
            {
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Bottom,
                Content = badges
            };
            Grid.SetColumnSpan(badgeViewer, 2);
            ScrollViewer.SetHorizontalScrollBarVisibility(badgeViewer, ScrollBarVisibility.Hidden);
            ScrollViewer.SetHorizontalScrollMode(badgeViewer, ScrollMode.Auto);
            ScrollViewer.SetVerticalScrollBarVisibility(badgeViewer, ScrollBarVisibility.Hidden);
            ScrollViewer.SetVerticalScrollMode(badgeViewer, ScrollMode.Disabled);
            grid.Children.Add(badgeViewer);

            root.Child = grid;
            SetItemBinding(root, Border.BorderThicknessProperty, "BoolToThicknessConverter_3-0", "Debug");
            Content = root;
        }

        /// <summary>
        /// Text and visibility take separate converter parameters, so each line's visibility is
        /// bound on its own; wrap is true only for the SubtitleWrap line.
        /// </summary>
        private TextBlock CreateItemText(string textParameter, string visibilityParameter, bool wrap)
        {
            var text = new TextBlock();
            if (wrap)
            {
                text.TextWrapping = TextWrapping.Wrap;
            }
            SetItemBinding(text, TextBlock.TextProperty, textParameter);
            SetItemBinding(text, UIElement.VisibilityProperty, visibilityParameter);
            return text;
        }

        /// <summary>
        /// Outlining adds a 1-pixel silver border, used for the DateTime and Seconds badges, whose
        /// backgrounds are transparent.
        /// </summary>
        private Border CreateBadge(Color background, string textParameter, string visibilityParameter, bool outlined)
        {
            var text = new TextBlock { VerticalAlignment = VerticalAlignment.Center, FontWeight = FontWeights.Bold };
            SetItemBinding(text, TextBlock.TextProperty, textParameter);

            var badge = new Border
            {
                Padding = new Thickness(6, 3, 6, 5),
                Background = new SolidColorBrush(background),
                CornerRadius = new CornerRadius(6),
                Child = text
            };
            if (outlined)
            {
                badge.BorderBrush = new SolidColorBrush(Colors.Silver);
                badge.BorderThickness = new Thickness(1);
            }
            SetItemBinding(badge, UIElement.VisibilityProperty, visibilityParameter);
            return badge;
        }

        private ContentControl CreateItemContent(string contentParameter, string visibilityParameter)
        {
            var content = new ContentControl();
            SetItemBinding(content, ContentControl.ContentProperty, contentParameter);
            SetItemBinding(content, UIElement.VisibilityProperty, visibilityParameter);
            return content;
        }

        /// <summary>
        /// Source is the control itself; path defaults to Item, and only the root border passes
        /// Debug. OneWay means targets never write back.
        /// </summary>
        private void SetItemBinding(FrameworkElement target, DependencyProperty property, string converterParameter, string path = "Item")
        {
            target.SetBinding(property, new Binding
            {
                Source = this,
                Path = new PropertyPath(path),
                Mode = BindingMode.OneWay,
                Converter = (IValueConverter)Resources["FuncConverter"],
                ConverterParameter = converterParameter
            });
        }
    }
}
