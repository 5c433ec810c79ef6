// Stand-in for Uno.UI (UWP API), which no registry here serves: FrameworkElement (size, alignment, DataContext, names, lifetime events). Not the real framework.
using System;
using System.Collections.Generic;
using Windows.Foundation;
using Windows.UI.Xaml.Data;

namespace Windows.UI.Xaml
{
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);
    public delegate void SizeChangedEventHandler(object sender, SizeChangedEventArgs e);

    public class RoutedEventArgs
    {
        public RoutedEventArgs() { }
        internal RoutedEventArgs(object originalSource) { OriginalSource = originalSource; }
        public object OriginalSource { get; internal set; }
    }

    public sealed class SizeChangedEventArgs : RoutedEventArgs
    {
        internal SizeChangedEventArgs(object source, Size previousSize, Size newSize) : base(source)
        {
            PreviousSize = previousSize; NewSize = newSize;
        }
        public Size PreviousSize { get; }
        public Size NewSize { get; }
    }

    [Portable.Xaml.Markup.RuntimeNameProperty("Name")]
    public class FrameworkElement : UIElement
    {
        public static DependencyProperty WidthProperty { get; } = DependencyProperty.Make(nameof(Width), typeof(double), typeof(FrameworkElement), double.NaN, true);
        public static DependencyProperty HeightProperty { get; } = DependencyProperty.Make(nameof(Height), typeof(double), typeof(FrameworkElement), double.NaN, true);
        public static DependencyProperty MinWidthProperty { get; } = DependencyProperty.Make(nameof(MinWidth), typeof(double), typeof(FrameworkElement), 0.0, true);
        public static DependencyProperty MinHeightProperty { get; } = DependencyProperty.Make(nameof(MinHeight), typeof(double), typeof(FrameworkElement), 0.0, true);
        public static DependencyProperty MaxHeightProperty { get; } = DependencyProperty.Make(nameof(MaxHeight), typeof(double), typeof(FrameworkElement), double.PositiveInfinity, true);
        public static DependencyProperty MarginProperty { get; } = DependencyProperty.Make(nameof(Margin), typeof(Thickness), typeof(FrameworkElement), null, true);
        public static DependencyProperty HorizontalAlignmentProperty { get; } = DependencyProperty.Make(nameof(HorizontalAlignment), typeof(HorizontalAlignment), typeof(FrameworkElement), HorizontalAlignment.Stretch, true);
        public static DependencyProperty VerticalAlignmentProperty { get; } = DependencyProperty.Make(nameof(VerticalAlignment), typeof(VerticalAlignment), typeof(FrameworkElement), VerticalAlignment.Stretch, true);
        public static DependencyProperty NameProperty { get; } = DependencyProperty.Make(nameof(Name), typeof(string), typeof(FrameworkElement), "");
        public static DependencyProperty TagProperty { get; } = DependencyProperty.Make(nameof(Tag), typeof(object), typeof(FrameworkElement), null);
        public static DependencyProperty DataContextProperty { get; } = DependencyProperty.Make(nameof(DataContext), typeof(object), typeof(FrameworkElement), null);
        public static DependencyProperty StyleProperty { get; } = DependencyProperty.Make(nameof(Style), typeof(Style), typeof(FrameworkElement), null,
            cb: (d, e) => ((Style)e.NewValue)?.ApplyTo((FrameworkElement)d));
        public static DependencyProperty RequestedThemeProperty { get; } = DependencyProperty.Make(nameof(RequestedTheme), typeof(ElementTheme), typeof(FrameworkElement), ElementTheme.Default);
        public static DependencyProperty FocusVisualMarginProperty { get; } = DependencyProperty.Make(nameof(FocusVisualMargin), typeof(Thickness), typeof(FrameworkElement), null);
        public static DependencyProperty FocusVisualPrimaryThicknessProperty { get; } = DependencyProperty.Make(nameof(FocusVisualPrimaryThickness), typeof(Thickness), typeof(FrameworkElement), new Thickness(2));
        public static DependencyProperty ActualWidthProperty { get; } = DependencyProperty.Make(nameof(ActualWidth), typeof(double), typeof(FrameworkElement), 0.0);
        public static DependencyProperty ActualHeightProperty { get; } = DependencyProperty.Make(nameof(ActualHeight), typeof(double), typeof(FrameworkElement), 0.0);

        public double Width { get => (double)GetValue(WidthProperty); set => SetValue(WidthProperty, value); }
        public double Height { get => (double)GetValue(HeightProperty); set => SetValue(HeightProperty, value); }
        public double MinWidth { get => (double)GetValue(MinWidthProperty); set => SetValue(MinWidthProperty, value); }
        public double MinHeight { get => (double)GetValue(MinHeightProperty); set => SetValue(MinHeightProperty, value); }
        public double MaxHeight { get => (double)GetValue(MaxHeightProperty); set => SetValue(MaxHeightProperty, value); }
        public Thickness Margin { get => (Thickness)GetValue(MarginProperty); set => SetValue(MarginProperty, value); }
        public HorizontalAlignment HorizontalAlignment { get => (HorizontalAlignment)GetValue(HorizontalAlignmentProperty); set => SetValue(HorizontalAlignmentProperty, value); }
        public VerticalAlignment VerticalAlignment { get => (VerticalAlignment)GetValue(VerticalAlignmentProperty); set => SetValue(VerticalAlignmentProperty, value); }
        public string Name { get => (string)GetValue(NameProperty); set => SetValue(NameProperty, value); }
        public object Tag { get => GetValue(TagProperty); set => SetValue(TagProperty, value); }
        public object DataContext { get => GetValue(DataContextProperty); set => SetValue(DataContextProperty, value); }
        public Style Style { get => (Style)GetValue(StyleProperty); set => SetValue(StyleProperty, value); }
        public ElementTheme RequestedTheme { get => (ElementTheme)GetValue(RequestedThemeProperty); set => SetValue(RequestedThemeProperty, value); }
        public Thickness FocusVisualMargin { get => (Thickness)GetValue(FocusVisualMarginProperty); set => SetValue(FocusVisualMarginProperty, value); }
        public Thickness FocusVisualPrimaryThickness { get => (Thickness)GetValue(FocusVisualPrimaryThicknessProperty); set => SetValue(FocusVisualPrimaryThicknessProperty, value); }
        /// <summary>Set by the stand-in's layout pass (see Window): Width/Height where set, else the space the parent gives.</summary>
        public double ActualWidth => (double)GetValue(ActualWidthProperty);
        public double ActualHeight => (double)GetValue(ActualHeightProperty);

        ResourceDictionary _resources;
        public ResourceDictionary Resources { get => _resources ??= new ResourceDictionary(); set => _resources = value; }

        /// <summary>x:Name -> element of the XAML (or template) loaded with this element as root; filled by the XAML loader.</summary>
        internal Dictionary<string, object> XamlNames { get; set; }

        /// <summary>Kept for the hand-kept generated code; true while its tree is being built.</summary>
        public bool IsParsing { get; set; }
        public void CreationComplete() => IsParsing = false;

        public event TypedEventHandler<FrameworkElement, object> Loading;
        public event RoutedEventHandler Loaded;
        public event RoutedEventHandler Unloaded;
        public event SizeChangedEventHandler SizeChanged;
        public event EventHandler<object> LayoutUpdated;

        internal void RaiseLoading()
        {
            foreach (var b in BindingExpressions) b.ResolveDeferred();
            Loading?.Invoke(this, null);
        }
        internal void RaiseLoaded() => Loaded?.Invoke(this, new RoutedEventArgs(this));
        internal void RaiseUnloaded() => Unloaded?.Invoke(this, new RoutedEventArgs(this));
        internal void RaiseSizeChanged(Size old, Size now) => SizeChanged?.Invoke(this, new SizeChangedEventArgs(this, old, now));
        /// <summary>
        /// UWP always passes null as the sender of LayoutUpdated, but this stub passes the element
        /// itself.
        /// </summary>
        internal void RaiseLayoutUpdated() => LayoutUpdated?.Invoke(this, null);
        internal bool HasLayoutUpdatedHandlers => LayoutUpdated != null;

        public void SetBinding(DependencyProperty dp, BindingBase binding) => SetBindingCore(dp, binding);

        /// <summary>Looks the name up in the XAML namescopes from here up, then among the Names of the whole tree.</summary>
        public object FindName(string name)
        {
            UIElement top = this;
            for (UIElement e = this; e != null; e = e.VisualParent)
            {
                top = e;
                if (e is FrameworkElement fe && fe.XamlNames != null && fe.XamlNames.TryGetValue(name, out var v)) return v;
            }
            // If no namescope holds the name, this stub searches the whole visual tree below the
            // topmost ancestor for an element with that Name. UWP FindName looks only in
            // namescopes.
            return FindByName(top, name);
        }

        static object FindByName(UIElement e, string name)
        {
            if (e is FrameworkElement fe && fe.Name == name) return fe;
            foreach (var c in e.VisualChildren)
                if (FindByName(c, name) is { } r) return r;
            return null;
        }

        // ---- DataContext inheritance ----
        internal override object GetUnsetValue(DependencyProperty dp)
            => dp == DataContextProperty ? ParentDataContext(VisualParent) : base.GetUnsetValue(dp);

        internal static object ParentDataContext(UIElement p)
        {
            for (; p != null; p = p.VisualParent)
                if (p is FrameworkElement fe) return fe.DataContext;
            return null;
        }

        internal static void InheritDataContext(UIElement e, object oldValue, object newValue)
        {
            if (e is FrameworkElement fe)
            {
                if (!fe.HasLocalValue(DataContextProperty)) fe.RaisePropertyChanged(DataContextProperty, oldValue, newValue);
            }
            else foreach (var c in e.VisualChildren) InheritDataContext(c, oldValue, newValue);
        }

        internal override void OnPropertyChanged(DependencyProperty dp, object oldValue, object newValue)
        {
            base.OnPropertyChanged(dp, oldValue, newValue);
            if (dp == DataContextProperty)
                foreach (var c in VisualChildren) InheritDataContext(c, oldValue, newValue);
        }

        internal override void OnVisualParentChanged()
        {
            foreach (var b in BindingExpressions) b.ResolveDeferred();
        }

        // ---- the stand-in's layout: a plain measure/arrange, enough for sizes and offsets ----
        internal Size DesiredSize;
        internal bool SizeChangedPending;
        internal double PreviousWidth, PreviousHeight;

        /// <summary>
        /// In UWP, Measure and Arrange are public instance methods and
        /// MeasureOverride/ArrangeOverride are protected overridable members. Here they are
        /// internal, so only code in this assembly can call or override them.
        /// </summary>
        internal static Size Measure(UIElement e, Size available)
        {
            if (e is not FrameworkElement fe) return default;
            if (fe.Visibility == Visibility.Collapsed) return fe.DesiredSize = default;
            var m = fe.Margin;
            double w = Math.Max(0, available.Width - m.Left - m.Right), h = Math.Max(0, available.Height - m.Top - m.Bottom);
            if (!double.IsNaN(fe.Width)) w = fe.Width;
            if (!double.IsNaN(fe.Height)) h = fe.Height;
            var d = fe.MeasureOverride(new Size(w, Math.Min(h, fe.MaxHeight)));
            double dw = double.IsNaN(fe.Width) ? d.Width : fe.Width, dh = double.IsNaN(fe.Height) ? d.Height : fe.Height;
            // Only MaxHeight caps the measured size, because this stub has no MaxWidth, unlike UWP
            // FrameworkElement.
            dw = Math.Max(dw, fe.MinWidth); dh = Math.Min(Math.Max(dh, fe.MinHeight), fe.MaxHeight);
            return fe.DesiredSize = new Size(dw + m.Left + m.Right, dh + m.Top + m.Bottom);
        }

        internal static void Arrange(UIElement e, Rect slot)
        {
            if (e is not FrameworkElement fe) { e.LayoutSlot = slot; return; }
            if (fe.Visibility == Visibility.Collapsed) { fe.LayoutSlot = new Rect(slot.X, slot.Y, 0, 0); return; }
            var m = fe.Margin;
            double aw = Math.Max(0, slot.Width - m.Left - m.Right), ah = Math.Max(0, slot.Height - m.Top - m.Bottom);
            double dw = Math.Max(0, fe.DesiredSize.Width - m.Left - m.Right), dh = Math.Max(0, fe.DesiredSize.Height - m.Top - m.Bottom);
            double w = !double.IsNaN(fe.Width) ? fe.Width : fe.HorizontalAlignment == HorizontalAlignment.Stretch ? aw : Math.Min(dw, aw);
            double h = !double.IsNaN(fe.Height) ? fe.Height : fe.VerticalAlignment == VerticalAlignment.Stretch ? ah : Math.Min(dh, ah);
            w = Math.Max(w, fe.MinWidth); h = Math.Min(Math.Max(h, fe.MinHeight), fe.MaxHeight);
            double x = slot.X + m.Left + fe.HorizontalAlignment switch
            {
                HorizontalAlignment.Right => aw - w,
                HorizontalAlignment.Center or HorizontalAlignment.Stretch => (aw - w) / 2,
                _ => 0
            };
            double y = slot.Y + m.Top + fe.VerticalAlignment switch
            {
                VerticalAlignment.Bottom => ah - h,
                VerticalAlignment.Center or VerticalAlignment.Stretch => (ah - h) / 2,
                _ => 0
            };
            fe.LayoutSlot = new Rect(x, y, w, h);
            fe.ArrangeOverride(new Size(w, h));
            var old = new Size(fe.ActualWidth, fe.ActualHeight);
            if (old.Width != w || old.Height != h || fe.SizeChangedPending)
            {
                fe.SetValueCore(ActualWidthProperty, w);
                fe.SetValueCore(ActualHeightProperty, h);
                fe.SizeChangedPending = true;
            }
        }

        /// <summary>Desired size of the content; by default the largest child.</summary>
        internal virtual Size MeasureOverride(Size available)
        {
            double w = 0, h = 0;
            foreach (var c in VisualChildren)
            {
                var s = Measure(c, available);
                w = Math.Max(w, s.Width); h = Math.Max(h, s.Height);
            }
            return new Size(w, h);
        }

        /// <summary>Places the children; by default each gets the whole element.</summary>
        internal virtual void ArrangeOverride(Size size)
        {
            foreach (var c in VisualChildren) Arrange(c, new Rect(0, 0, size.Width, size.Height));
        }
    }
}
