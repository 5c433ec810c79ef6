// Stand-in for Uno.UI (UWP API), which no registry here serves: Panel, Grid, StackPanel, Border, their collections and VisualTreeHelper. Not the real framework.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Windows.Foundation;
using Windows.UI.Xaml.Media;

namespace Windows.UI.Xaml.Controls
{
    /// <summary>Children of a panel; every change is made on the owner's visual tree.</summary>
    public sealed class UIElementCollection : Collection<UIElement>
    {
        readonly UIElement _owner;
        internal UIElementCollection(UIElement owner) { _owner = owner; }
        protected override void InsertItem(int index, UIElement item)
        {
            _owner.InsertVisualChild(index, item);
            base.InsertItem(index, item);
        }
        protected override void RemoveItem(int index)
        {
            var item = this[index];
            base.RemoveItem(index);
            _owner.RemoveVisualChild(item);
        }
        protected override void SetItem(int index, UIElement item)
        {
            RemoveItem(index);
            InsertItem(index, item);
        }
        protected override void ClearItems()
        {
            base.ClearItems();
            _owner.ClearVisualChildren();
        }
    }

    [Portable.Xaml.Markup.ContentProperty(nameof(Children))]
    public abstract class Panel : FrameworkElement
    {
        public static DependencyProperty BackgroundProperty { get; } = DependencyProperty.Make(nameof(Background), typeof(Brush), typeof(Panel), null);
        public Brush Background { get => (Brush)GetValue(BackgroundProperty); set => SetValue(BackgroundProperty, value); }
        protected Panel() { Children = new UIElementCollection(this); }
        public UIElementCollection Children { get; }
    }

    public class StackPanel : Panel
    {
        public static DependencyProperty OrientationProperty { get; } = DependencyProperty.Make(nameof(Orientation), typeof(Orientation), typeof(StackPanel), Orientation.Vertical, true);
        public static DependencyProperty SpacingProperty { get; } = DependencyProperty.Make(nameof(Spacing), typeof(double), typeof(StackPanel), 0.0, true);
        public Orientation Orientation { get => (Orientation)GetValue(OrientationProperty); set => SetValue(OrientationProperty, value); }
        public double Spacing { get => (double)GetValue(SpacingProperty); set => SetValue(SpacingProperty, value); }

        IEnumerable<UIElement> Shown => VisualChildren.Where(c => c.Visibility != Visibility.Collapsed);

        internal override Size MeasureOverride(Size available)
        {
            bool h = Orientation == Orientation.Horizontal;
            double along = 0, across = 0;
            int n = 0;
            foreach (var c in Shown)
            {
                var s = Measure(c, h ? new Size(double.PositiveInfinity, available.Height) : new Size(available.Width, double.PositiveInfinity));
                along += h ? s.Width : s.Height;
                across = Math.Max(across, h ? s.Height : s.Width);
                n++;
            }
            along += Math.Max(0, n - 1) * Spacing;
            return h ? new Size(along, across) : new Size(across, along);
        }

        internal override void ArrangeOverride(Size size)
        {
            bool h = Orientation == Orientation.Horizontal;
            double pos = 0;
            foreach (var c in VisualChildren)
            {
                if (c.Visibility == Visibility.Collapsed) { Arrange(c, new Rect(0, 0, 0, 0)); continue; }
                var d = c is FrameworkElement fe ? fe.DesiredSize : default;
                Arrange(c, h ? new Rect(pos, 0, d.Width, size.Height) : new Rect(0, pos, size.Width, d.Height));
                pos += (h ? d.Width : d.Height) + Spacing;
            }
        }
    }

    public sealed class RowDefinition : DependencyObject
    {
        public static DependencyProperty HeightProperty { get; } = DependencyProperty.Make(nameof(Height), typeof(GridLength), typeof(RowDefinition), new GridLength(1, GridUnitType.Star));
        public GridLength Height { get => (GridLength)GetValue(HeightProperty); set => SetValue(HeightProperty, value); }
        internal Grid Owner;
        internal override void OnPropertyChanged(DependencyProperty dp, object o, object n) => Owner?.OnDefinitionsChanged();
    }

    public sealed class ColumnDefinition : DependencyObject
    {
        public static DependencyProperty WidthProperty { get; } = DependencyProperty.Make(nameof(Width), typeof(GridLength), typeof(ColumnDefinition), new GridLength(1, GridUnitType.Star));
        public GridLength Width { get => (GridLength)GetValue(WidthProperty); set => SetValue(WidthProperty, value); }
        internal Grid Owner;
        internal override void OnPropertyChanged(DependencyProperty dp, object o, object n) => Owner?.OnDefinitionsChanged();
    }

    public sealed class RowDefinitionCollection : Collection<RowDefinition>
    {
        readonly Grid _owner;
        internal RowDefinitionCollection(Grid owner) { _owner = owner; }
        protected override void InsertItem(int index, RowDefinition item) { item.Owner = _owner; base.InsertItem(index, item); _owner.OnDefinitionsChanged(); }
        protected override void RemoveItem(int index) { this[index].Owner = null; base.RemoveItem(index); _owner.OnDefinitionsChanged(); }
        protected override void SetItem(int index, RowDefinition item) { this[index].Owner = null; item.Owner = _owner; base.SetItem(index, item); _owner.OnDefinitionsChanged(); }
        protected override void ClearItems() { foreach (var i in this) i.Owner = null; base.ClearItems(); _owner.OnDefinitionsChanged(); }
    }

    public sealed class ColumnDefinitionCollection : Collection<ColumnDefinition>
    {
        readonly Grid _owner;
        internal ColumnDefinitionCollection(Grid owner) { _owner = owner; }
        protected override void InsertItem(int index, ColumnDefinition item) { item.Owner = _owner; base.InsertItem(index, item); _owner.OnDefinitionsChanged(); }
        protected override void RemoveItem(int index) { this[index].Owner = null; base.RemoveItem(index); _owner.OnDefinitionsChanged(); }
        protected override void SetItem(int index, ColumnDefinition item) { this[index].Owner = null; item.Owner = _owner; base.SetItem(index, item); _owner.OnDefinitionsChanged(); }
        protected override void ClearItems() { foreach (var i in this) i.Owner = null; base.ClearItems(); _owner.OnDefinitionsChanged(); }
    }

    public class Grid : Panel
    {
        public static DependencyProperty RowProperty { get; } = DependencyProperty.MakeAttached("Row", typeof(int), typeof(Grid), 0, true);
        public static DependencyProperty ColumnProperty { get; } = DependencyProperty.MakeAttached("Column", typeof(int), typeof(Grid), 0, true);
        public static DependencyProperty RowSpanProperty { get; } = DependencyProperty.MakeAttached("RowSpan", typeof(int), typeof(Grid), 1, true);
        public static DependencyProperty ColumnSpanProperty { get; } = DependencyProperty.MakeAttached("ColumnSpan", typeof(int), typeof(Grid), 1, true);
        public static DependencyProperty RowSpacingProperty { get; } = DependencyProperty.Make(nameof(RowSpacing), typeof(double), typeof(Grid), 0.0, true);
        public static DependencyProperty PaddingProperty { get; } = DependencyProperty.Make(nameof(Padding), typeof(Thickness), typeof(Grid), null, true);
        public static DependencyProperty CornerRadiusProperty { get; } = DependencyProperty.Make(nameof(CornerRadius), typeof(CornerRadius), typeof(Grid), null);

        public static int GetRow(FrameworkElement element) => (int)element.GetValue(RowProperty);
        public static void SetRow(FrameworkElement element, int value) => element.SetValue(RowProperty, value);
        public static int GetColumn(FrameworkElement element) => (int)element.GetValue(ColumnProperty);
        public static void SetColumn(FrameworkElement element, int value) => element.SetValue(ColumnProperty, value);
        public static int GetRowSpan(FrameworkElement element) => (int)element.GetValue(RowSpanProperty);
        public static void SetRowSpan(FrameworkElement element, int value) => element.SetValue(RowSpanProperty, value);
        public static int GetColumnSpan(FrameworkElement element) => (int)element.GetValue(ColumnSpanProperty);
        public static void SetColumnSpan(FrameworkElement element, int value) => element.SetValue(ColumnSpanProperty, value);

        public Grid()
        {
            RowDefinitions = new RowDefinitionCollection(this);
            ColumnDefinitions = new ColumnDefinitionCollection(this);
        }

        public RowDefinitionCollection RowDefinitions { get; }
        public ColumnDefinitionCollection ColumnDefinitions { get; }
        public double RowSpacing { get => (double)GetValue(RowSpacingProperty); set => SetValue(RowSpacingProperty, value); }
        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }
        public CornerRadius CornerRadius { get => (CornerRadius)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }

        internal void OnDefinitionsChanged() { if (IsLoaded) Window.Current.InvalidateLayout(); }

        // Track sizes: Pixel as given, Auto from the largest single-span child, Star shares what is left.
        double[] _autoCols = Array.Empty<double>(), _autoRows = Array.Empty<double>();

        GridLength[] Cols => ColumnDefinitions.Count == 0 ? new[] { new GridLength(1, GridUnitType.Star) } : ColumnDefinitions.Select(c => c.Width).ToArray();
        GridLength[] Rows => RowDefinitions.Count == 0 ? new[] { new GridLength(1, GridUnitType.Star) } : RowDefinitions.Select(r => r.Height).ToArray();

        static int Clamp(int v, int n) => Math.Max(0, Math.Min(v, n - 1));

        (int c, int cs, int r, int rs) Cell(UIElement e, int nc, int nr)
        {
            int c = Clamp((int)e.GetValue(ColumnProperty), nc), r = Clamp((int)e.GetValue(RowProperty), nr);
            return (c, Math.Max(1, Math.Min((int)e.GetValue(ColumnSpanProperty), nc - c)), r, Math.Max(1, Math.Min((int)e.GetValue(RowSpanProperty), nr - r)));
        }

        internal override Size MeasureOverride(Size available)
        {
            var p = Padding;
            var cols = Cols; var rows = Rows;
            _autoCols = new double[cols.Length]; _autoRows = new double[rows.Length];
            var inner = new Size(Math.Max(0, available.Width - p.Left - p.Right), Math.Max(0, available.Height - p.Top - p.Bottom));
            foreach (var child in VisualChildren)
            {
                var (c, cs, r, rs) = Cell(child, cols.Length, rows.Length);
                // A child whose tracks are not all Pixel is measured against the whole inner size.
                // UWP instead measures Auto tracks with unbounded space and Star tracks with their
                // share.
                double w = Enumerable.Range(c, cs).All(i => cols[i].IsAbsolute) ? Enumerable.Range(c, cs).Sum(i => cols[i].Value) : inner.Width;
                double h = Enumerable.Range(r, rs).All(i => rows[i].IsAbsolute) ? Enumerable.Range(r, rs).Sum(i => rows[i].Value) : inner.Height;
                var d = Measure(child, new Size(w, h));
                // Only single-span children widen Auto tracks here. UWP also grows Auto tracks for
                // children that span several.
                if (cs == 1) _autoCols[c] = Math.Max(_autoCols[c], d.Width);
                if (rs == 1) _autoRows[r] = Math.Max(_autoRows[r], d.Height);
            }
            double Sum(GridLength[] t, double[] auto) => t.Select((g, i) => g.IsAbsolute ? g.Value : auto[i]).Sum();
            return new Size(Sum(cols, _autoCols) + p.Left + p.Right,
                            Sum(rows, _autoRows) + Math.Max(0, rows.Length - 1) * RowSpacing + p.Top + p.Bottom);
        }

        static double[] Tracks(GridLength[] t, double[] auto, double space, double spacing)
        {
            var s = new double[t.Length];
            double used = Math.Max(0, t.Length - 1) * spacing, stars = 0;
            for (int i = 0; i < t.Length; i++)
            {
                if (t[i].IsStar) { stars += t[i].Value; continue; }
                s[i] = t[i].IsAbsolute ? t[i].Value : (i < auto.Length ? auto[i] : 0);
                used += s[i];
            }
            double left = Math.Max(0, space - used);
            for (int i = 0; i < t.Length; i++)
                if (t[i].IsStar) s[i] = stars > 0 ? left * t[i].Value / stars : 0;
            return s;
        }

        internal override void ArrangeOverride(Size size)
        {
            var p = Padding;
            var cols = Cols; var rows = Rows;
            // Columns get no gap, because this stub has RowSpacing but no ColumnSpacing, unlike
            // UWP Grid.
            var cw = Tracks(cols, _autoCols, size.Width - p.Left - p.Right, 0);
            var rh = Tracks(rows, _autoRows, size.Height - p.Top - p.Bottom, RowSpacing);
            foreach (var child in VisualChildren)
            {
                var (c, cs, r, rs) = Cell(child, cols.Length, rows.Length);
                double x = p.Left + cw.Take(c).Sum(), y = p.Top + rh.Take(r).Sum() + r * RowSpacing;
                Arrange(child, new Rect(x, y, cw.Skip(c).Take(cs).Sum(), rh.Skip(r).Take(rs).Sum() + (rs - 1) * RowSpacing));
            }
        }
    }

    [Portable.Xaml.Markup.ContentProperty(nameof(Child))]
    public sealed class Border : FrameworkElement
    {
        public static DependencyProperty ChildProperty { get; } = DependencyProperty.Make(nameof(Child), typeof(UIElement), typeof(Border), null,
            cb: (d, e) => { var b = (Border)d; b.RemoveVisualChild((UIElement)e.OldValue); b.AddVisualChild((UIElement)e.NewValue); });
        public static DependencyProperty BackgroundProperty { get; } = DependencyProperty.Make(nameof(Background), typeof(Brush), typeof(Border), null);
        public static DependencyProperty BorderBrushProperty { get; } = DependencyProperty.Make(nameof(BorderBrush), typeof(Brush), typeof(Border), null);
        public static DependencyProperty BorderThicknessProperty { get; } = DependencyProperty.Make(nameof(BorderThickness), typeof(Thickness), typeof(Border), null, true);
        public static DependencyProperty CornerRadiusProperty { get; } = DependencyProperty.Make(nameof(CornerRadius), typeof(CornerRadius), typeof(Border), null);
        public static DependencyProperty PaddingProperty { get; } = DependencyProperty.Make(nameof(Padding), typeof(Thickness), typeof(Border), null, true);

        public UIElement Child { get => (UIElement)GetValue(ChildProperty); set => SetValue(ChildProperty, value); }
        public Brush Background { get => (Brush)GetValue(BackgroundProperty); set => SetValue(BackgroundProperty, value); }
        public Brush BorderBrush { get => (Brush)GetValue(BorderBrushProperty); set => SetValue(BorderBrushProperty, value); }
        public Thickness BorderThickness { get => (Thickness)GetValue(BorderThicknessProperty); set => SetValue(BorderThicknessProperty, value); }
        public CornerRadius CornerRadius { get => (CornerRadius)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }

        internal override Size MeasureOverride(Size available) => Inset.MeasureChildren(this, available, Padding, BorderThickness);
        internal override void ArrangeOverride(Size size) => Inset.ArrangeChildren(this, size, Padding, BorderThickness);
    }

    /// <summary>Layout of elements whose children sit inside padding and border.</summary>
    internal static class Inset
    {
        internal static Size MeasureChildren(FrameworkElement e, Size available, Thickness pad, Thickness border = default)
        {
            double l = pad.Left + border.Left + pad.Right + border.Right, t = pad.Top + border.Top + pad.Bottom + border.Bottom;
            double w = 0, h = 0;
            foreach (var c in e.VisualChildren)
            {
                var s = FrameworkElement.Measure(c, new Size(Math.Max(0, available.Width - l), Math.Max(0, available.Height - t)));
                w = Math.Max(w, s.Width); h = Math.Max(h, s.Height);
            }
            return new Size(w + l, h + t);
        }

        internal static void ArrangeChildren(FrameworkElement e, Size size, Thickness pad, Thickness border = default)
        {
            var r = new Rect(pad.Left + border.Left, pad.Top + border.Top,
                Math.Max(0, size.Width - pad.Left - border.Left - pad.Right - border.Right),
                Math.Max(0, size.Height - pad.Top - border.Top - pad.Bottom - border.Bottom));
            foreach (var c in e.VisualChildren) FrameworkElement.Arrange(c, r);
        }
    }
}

namespace Windows.UI.Xaml.Media
{
    public static class VisualTreeHelper
    {
        public static DependencyObject GetParent(DependencyObject reference) => (reference as UIElement)?.VisualParent;
        public static DependencyObject GetChild(DependencyObject reference, int childIndex) => ((UIElement)reference).VisualChildren[childIndex];
        public static int GetChildrenCount(DependencyObject reference) => (reference as UIElement)?.VisualChildren.Count ?? 0;
        /// <summary>
        /// The window argument is ignored and the whole Popup.OpenPopups list is returned. UWP
        /// returns only the popups of the given window.
        /// </summary>
        public static IReadOnlyList<Controls.Primitives.Popup> GetOpenPopups(Window window) => Controls.Primitives.Popup.OpenPopups.ToArray();
    }
}
