/*
 * Draws a string of bits as a horizontal bar. Each stretch of '1' characters becomes a rectangle
 * filled with the Foreground brush, and each other stretch becomes one filled with the Background
 * brush. Setting Bits calls Render, which rebuilds the Grid held as Content, giving each run a
 * column sized by its length. Changing only the brushes does not redraw the bar.
 */
using System;
using System.Collections.Generic;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Shapes;

namespace ParallaxGalleryControl
{
    public class ProgressBarBits : UserControl
    {
        public static readonly DependencyProperty BitsProperty = DependencyProperty.Register(
            "Bits",
            typeof(string),
            typeof(ProgressBarBits),
            new PropertyMetadata(null, (sender, args) =>
            {
                // The bar redraws only when the new value differs from the old one, and a null or
                // empty value clears it.
                if (sender is ProgressBarBits control && args.NewValue != args.OldValue)
                {
                    control.Render();
                }
            })
        );

        public string Bits
        {
            get => (string)GetValue(BitsProperty);
            set => SetValue(BitsProperty, value);
        }

        public ProgressBarBits()
        {
            Content = new Grid();
        }

        private Grid root => Content as Grid;

        private void Render()
        {
            root.ColumnDefinitions.Clear();
            root.Children.Clear();
            if (string.IsNullOrEmpty(Bits))
            {
                return;
            }

            var start = 0;
            // Runs are keyed by their start index. When a '1' sits at start, the zero-length run
            // before it is replaced by the '1' run at the same key.
            var runs = new Dictionary<int, (bool s, int l)>();
            while (start < Bits.Length)
            {
                // For "0110", the loop stores (false,1) at 0 and (true,2) at 1. The next pass
                // stores (false,1) at 3.
                var end = Bits.IndexOf('1', start);
                if (end == -1)
                {
                    runs[start] = (false, Bits.Length - start);
                    break;
                }
                var next = Bits.IndexOf('0', end);
                if (next == -1)
                {
                    runs[start] = (false, end - start);
                    runs[end] = (true, Bits.Length - end);
                    break;
                }
                runs[start] = (false, end - start);
                runs[end] = (true, next - end);
                start = next;
            }

            foreach (var run in runs)
            {
                // Each width is a fraction of the whole, such as 0.25, 0.5 and 0.25 for "0110". As
                // star units, only their ratios matter.
                var length = run.Value.l / (double)Bits.Length;
                root.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(length, GridUnitType.Star) });
                var rect = new Rectangle();
                rect.SetBinding(Shape.FillProperty, new Windows.UI.Xaml.Data.Binding { Source = run.Value.s ? Foreground : Background, Mode = default(Windows.UI.Xaml.Data.BindingMode) });
                Grid.SetColumn(rect, root.ColumnDefinitions.Count - 1);
                root.Children.Add(rect);
            }
        }
    }
}
