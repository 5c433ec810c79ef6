/*
 * Lays out items in three horizontal scroll rows that scroll at different rates to give a parallax
 * effect. Each row is a panel inside its own ScrollViewer, and each viewer re-centers whenever its
 * scrollable width changes. The host passes an outer scroll offset to ChangeView, which moves rows
 * one and three with it and row two against it.
 */
using System;
using System.Linq;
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
    public sealed partial class ParallaxGallery : UserControl
    {
        public ScrollViewer SV1 => sv;
        public ScrollViewer SV2 => sv2;
        public ScrollViewer SV3 => sv3;

        private object[] _items;
        public object[] Items
        {
            get { return _items; }
            set {
                _items = value;
                // A new non-null array adds to the children already present; only null clears the
                // panels.
                if (_items!=null)
                {
                    foreach (var item in _items)
                    {
                        // Each item goes to the panel with the fewest children, with ties going to
                        // the earliest of ct01, ct02, ct03; five items land as 2, 2, 1.
                        new[] { ct01, ct02, ct03 }.OrderBy(c => c.Children.Count).FirstOrDefault().Children.Add(item as UIElement);
                    }
                }
                else
                {
                    foreach (var item in new[] { ct01, ct02, ct03 })
                    {
                        item.Children.Clear();
                    }
                }
            
            }
        }
        private Thickness _lineMargin;
        public Thickness LineMargin
        {
            get { return _lineMargin; }
            set
            {
                _lineMargin = value;
                sv.Margin = value;
                this.sv2.Margin = value;
                this.sv3.Margin = value;
            }
        }
        private double _spacing;
        public double Spacing
        {
            get { return _spacing; }
            set { _spacing = value;ct01.Spacing= value; this.ct02.Spacing= value; this.ct03.Spacing= value; }
        }

        public double Speed1 { get; set; } = 1.5;
        public double Speed2 { get; set; } = 1.5;
        public double Speed3 { get; set; } = 3;

        public ParallaxGallery()
        {
            this.InitializeComponent();

            // Scrolling to half the scrollable width centers the row, so it can move either way.
            sv.RegisterPropertyChangedCallback(ScrollViewer.ScrollableWidthProperty, (a,b) => { sv.ChangeView(sv.ScrollableWidth/2, null,null); });
            sv2.RegisterPropertyChangedCallback(ScrollViewer.ScrollableWidthProperty, (a, b) => { sv2.ChangeView(sv2.ScrollableWidth / 2, null, null); });
            sv3.RegisterPropertyChangedCallback(ScrollViewer.ScrollableWidthProperty, (a, b) => { sv3.ChangeView(sv3.ScrollableWidth / 2, null, null); });
        }

        private double? _previous;
        public void ChangeView(double offset)
        {
            // The first call only records a baseline, so the rows don't jump by the whole initial
            // offset.
            if (!_previous.HasValue)
            {
                _previous = offset;
                return;
            }
            var dis = offset - _previous.Value;
            _previous = offset;

            // With the default speeds, an offset going from 100 to 120 gives dis 20, so row one
            // moves +30, row two -30 and row three +60.
            sv.ChangeView(sv.HorizontalOffset + dis * Speed1, null, null);
            sv2.ChangeView(sv2.HorizontalOffset - dis * Speed2, null, null);
            sv3.ChangeView(sv3.HorizontalOffset + dis * Speed3, null, null);
        }
    }
}
