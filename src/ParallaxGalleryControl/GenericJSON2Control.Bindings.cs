/*
 * Connects elements of the control to its own Item property with one-way bindings. Every binding
 * comes from CreateItemBinding, which looks up the FuncConverter application resource and passes a
 * string naming the field: "JObjectConverter_" for values and "JObjectVConverter_" for visibility.
 * Each Apply method attaches the bindings for one field to one element, most through
 * BindFieldTextBlock.
 */
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.IO;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;

namespace ParallaxGalleryControl
{
    public sealed partial class GenericJSON2Control : UserControl, INotifyPropertyChanged, JSONViewUpdater
    {
        /// <summary>
        /// Builds a one-way binding to <c>Item</c> through the shared FuncConverter resource.
        /// </summary>
        private Binding CreateItemBinding(string converterParameter)
        {
            // Source is the control itself, so the target element's DataContext plays no part, and
            // changes to Item reach the target only through this control's PropertyChanged
            // notifications.
            return new Binding
            {
                Source = this,
                Path = new PropertyPath("Item"),
                Mode = BindingMode.OneWay,
                Converter = (IValueConverter)Application.Current.Resources["FuncConverter"],
                ConverterParameter = converterParameter
            };
        }

        /// <summary>
        /// Binds the text and the visibility of a text block to the given item field.
        /// </summary>
        private void BindFieldTextBlock(TextBlock textBlock, string field)
        {
            // For the field "Subtitle", the parameters are "JObjectConverter_Subtitle" for the
            // text and "JObjectVConverter_Subtitle" for the visibility.
            textBlock.SetBinding(TextBlock.TextProperty, CreateItemBinding("JObjectConverter_" + field));
            textBlock.SetBinding(UIElement.VisibilityProperty, CreateItemBinding("JObjectVConverter_" + field));
        }

        private void ApplyBitsBinding(ProgressBarBits bits)
        {
            // Only the value is bound here, so this binding leaves the element's visibility
            // unchanged.
            bits.SetBinding(ProgressBarBits.BitsProperty, CreateItemBinding("JObjectConverter_Bits"));
        }

        private void ApplySubtitleBindings(TextBlock subtitle)
        {
            BindFieldTextBlock(subtitle, "Subtitle");
        }

        private void ApplySubtitleWrapBindings(TextBlock subtitleWrap)
        {
            BindFieldTextBlock(subtitleWrap, "SubtitleWrap");
        }

        private void ApplySubtitle2Bindings(TextBlock subtitle2)
        {
            BindFieldTextBlock(subtitle2, "Subtitle2");
        }

        private void ApplySubtitle3Bindings(TextBlock subtitle3)
        {
            BindFieldTextBlock(subtitle3, "Subtitle3");
        }

        private void ApplySubtitle6Bindings(TextBlock subtitle6)
        {
            BindFieldTextBlock(subtitle6, "Subtitle6");
        }

        private void ApplySubtitle5Bindings(TextBlock subtitle5)
        {
            BindFieldTextBlock(subtitle5, "Subtitle5");
        }

        private void ApplyLinesBindings(TextBlock lines)
        {
            BindFieldTextBlock(lines, "Lines");
        }

        private void ApplyLinesScrollerBinding(ScrollViewer linesScroller)
        {
            // This uses the same visibility parameter as ApplyLinesBindings, so the scroller and
            // the lines text block show and hide together.
            linesScroller.SetBinding(UIElement.VisibilityProperty, CreateItemBinding("JObjectVConverter_Lines"));
        }

        private void ApplySEBinding(TextBlock se)
        {
            // Only the text is bound, so this binding leaves the element's visibility unchanged.
            se.SetBinding(TextBlock.TextProperty, CreateItemBinding("JObjectConverter_SE"));
        }
    }
}
