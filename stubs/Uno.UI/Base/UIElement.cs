// Stand-in for Uno.UI (UWP API), which no registry here serves: UIElement, the visual tree and input events. Not the real framework.
using System;
using System.Collections.Generic;
using Windows.Foundation;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;

namespace Windows.UI.Xaml
{
    public class UIElement : DependencyObject
    {
        public static DependencyProperty VisibilityProperty { get; } = DependencyProperty.Make(nameof(Visibility), typeof(Visibility), typeof(UIElement), Visibility.Visible, true);
        public static DependencyProperty OpacityProperty { get; } = DependencyProperty.Make(nameof(Opacity), typeof(double), typeof(UIElement), 1.0);
        public static DependencyProperty RenderTransformProperty { get; } = DependencyProperty.Make(nameof(RenderTransform), typeof(Transform), typeof(UIElement), null);
        public static DependencyProperty RenderTransformOriginProperty { get; } = DependencyProperty.Make(nameof(RenderTransformOrigin), typeof(Point), typeof(UIElement), null);
        public static DependencyProperty IsRightTapEnabledProperty { get; } = DependencyProperty.Make(nameof(IsRightTapEnabled), typeof(bool), typeof(UIElement), true);
        public static DependencyProperty ManipulationModeProperty { get; } = DependencyProperty.Make(nameof(ManipulationMode), typeof(ManipulationModes), typeof(UIElement), ManipulationModes.System);
        public static DependencyProperty UseSystemFocusVisualsProperty { get; } = DependencyProperty.Make(nameof(UseSystemFocusVisuals), typeof(bool), typeof(UIElement), false);

        public Visibility Visibility { get => (Visibility)GetValue(VisibilityProperty); set => SetValue(VisibilityProperty, value); }
        public double Opacity { get => (double)GetValue(OpacityProperty); set => SetValue(OpacityProperty, value); }
        public Transform RenderTransform { get => (Transform)GetValue(RenderTransformProperty); set => SetValue(RenderTransformProperty, value); }
        public Point RenderTransformOrigin { get => (Point)GetValue(RenderTransformOriginProperty); set => SetValue(RenderTransformOriginProperty, value); }
        public bool IsRightTapEnabled { get => (bool)GetValue(IsRightTapEnabledProperty); set => SetValue(IsRightTapEnabledProperty, value); }
        public ManipulationModes ManipulationMode { get => (ManipulationModes)GetValue(ManipulationModeProperty); set => SetValue(ManipulationModeProperty, value); }
        public bool UseSystemFocusVisuals { get => (bool)GetValue(UseSystemFocusVisualsProperty); set => SetValue(UseSystemFocusVisualsProperty, value); }

        public event TappedEventHandler Tapped;
        public event RightTappedEventHandler RightTapped;
        public event PointerEventHandler PointerEntered;
        public event PointerEventHandler PointerExited;
        public event ManipulationDeltaEventHandler ManipulationDelta;

        // Input raisers for automation peers, tests and the example (nothing delivers real input).
        internal void RaiseTapped(TappedRoutedEventArgs e) => Tapped?.Invoke(this, e);
        internal void RaiseRightTapped(RightTappedRoutedEventArgs e) { if (IsRightTapEnabled) RightTapped?.Invoke(this, e); }
        internal void RaisePointerEntered(PointerRoutedEventArgs e) => PointerEntered?.Invoke(this, e);
        internal void RaisePointerExited(PointerRoutedEventArgs e) => PointerExited?.Invoke(this, e);
        internal void RaiseManipulationDelta(ManipulationDeltaRoutedEventArgs e) => ManipulationDelta?.Invoke(this, e);

        // ---- visual tree ----
        readonly List<UIElement> _children = new();
        internal UIElement VisualParent { get; private set; }
        internal IReadOnlyList<UIElement> VisualChildren => _children;
        /// <summary>True while the element is in the tree of Window.Current.Content.</summary>
        internal bool IsLoaded { get; set; }

        internal void AddVisualChild(UIElement child) => InsertVisualChild(_children.Count, child);

        internal void InsertVisualChild(int index, UIElement child)
        {
            if (child == null) return;
            if (child.VisualParent != null)
                throw new InvalidOperationException("Element is already the child of another element.");
            _children.Insert(index, child);
            child.SetVisualParent(this);
            if (IsLoaded) Window.Current.LoadSubtree(child);
        }

        internal void RemoveVisualChild(UIElement child)
        {
            if (child == null || !_children.Remove(child)) return;
            Detach(child);
            if (IsLoaded) Window.Current.InvalidateLayout();
        }

        internal void ClearVisualChildren()
        {
            var old = _children.ToArray();
            _children.Clear();
            foreach (var c in old) Detach(c);
            if (IsLoaded && old.Length > 0) Window.Current.InvalidateLayout();
        }

        static void Detach(UIElement child)
        {
            child.SetVisualParent(null);
            if (child.IsLoaded) Window.UnloadSubtree(child);
        }

        void SetVisualParent(UIElement parent)
        {
            var old = FrameworkElement.ParentDataContext(VisualParent);
            VisualParent = parent;
            var now = FrameworkElement.ParentDataContext(parent);
            OnVisualParentChanged();
            if (!Equals(old, now)) FrameworkElement.InheritDataContext(this, old, now);
        }

        internal virtual void OnVisualParentChanged() { }

        internal override void OnPropertyChanged(DependencyProperty dp, object oldValue, object newValue)
        {
            if (dp.AffectsLayout && IsLoaded) Window.Current.InvalidateLayout();
        }

        // ---- layout results (no rendering: the stand-in's simple layout pass fills these) ----
        internal Rect LayoutSlot;   // position relative to the visual parent, and size

        public Size RenderSize => new Size(LayoutSlot.Width, LayoutSlot.Height);

        /// <summary>
        /// Gives only a translation: it adds up each ancestor's LayoutSlot offset and subtracts
        /// ScrollViewer scroll offsets, so RenderTransform has no effect here, unlike UWP, whose
        /// transform includes render transforms.
        /// </summary>
        public GeneralTransform TransformToVisual(UIElement visual)
        {
            var a = AbsolutePosition(this);
            var b = visual == null ? new Point() : AbsolutePosition(visual);
            return new MatrixTransform { Matrix = new Matrix(1, 0, 0, 1, a.X - b.X, a.Y - b.Y) };
        }

        static Point AbsolutePosition(UIElement e)
        {
            double x = 0, y = 0;
            for (var p = e; p != null; p = p.VisualParent)
            {
                x += p.LayoutSlot.X; y += p.LayoutSlot.Y;
                if (p.VisualParent is Controls.ScrollViewer sv) { x -= sv.HorizontalOffset; y -= sv.VerticalOffset; }
            }
            return new Point(x, y);
        }
    }
}
