// Stand-in for Uno.UI (UWP API), which no registry here serves: Control, ContentControl, ContentPresenter, UserControl, ScrollViewer. Not the real framework.
using System;
using Windows.Foundation;
using Windows.UI.Text;
using Windows.UI.Xaml.Media;

namespace Windows.UI.Xaml.Controls
{
    /// <summary>Templates are held, not applied: a control's visual child is its content itself.</summary>
    public class Control : FrameworkElement
    {
        public static DependencyProperty ForegroundProperty { get; } = DependencyProperty.Make(nameof(Foreground), typeof(Brush), typeof(Control), null);
        public static DependencyProperty BackgroundProperty { get; } = DependencyProperty.Make(nameof(Background), typeof(Brush), typeof(Control), null);
        public static DependencyProperty BorderBrushProperty { get; } = DependencyProperty.Make(nameof(BorderBrush), typeof(Brush), typeof(Control), null);
        public static DependencyProperty BorderThicknessProperty { get; } = DependencyProperty.Make(nameof(BorderThickness), typeof(Thickness), typeof(Control), null);
        public static DependencyProperty PaddingProperty { get; } = DependencyProperty.Make(nameof(Padding), typeof(Thickness), typeof(Control), null);
        public static DependencyProperty CornerRadiusProperty { get; } = DependencyProperty.Make(nameof(CornerRadius), typeof(CornerRadius), typeof(Control), null);
        public static DependencyProperty FontSizeProperty { get; } = DependencyProperty.Make(nameof(FontSize), typeof(double), typeof(Control), 14.0);
        public static DependencyProperty FontWeightProperty { get; } = DependencyProperty.Make(nameof(FontWeight), typeof(FontWeight), typeof(Control), FontWeights.Normal);
        public static DependencyProperty FontFamilyProperty { get; } = DependencyProperty.Make(nameof(FontFamily), typeof(FontFamily), typeof(Control), null);
        public static DependencyProperty IsEnabledProperty { get; } = DependencyProperty.Make(nameof(IsEnabled), typeof(bool), typeof(Control), true);
        public static DependencyProperty HorizontalContentAlignmentProperty { get; } = DependencyProperty.Make(nameof(HorizontalContentAlignment), typeof(HorizontalAlignment), typeof(Control), HorizontalAlignment.Center);
        public static DependencyProperty VerticalContentAlignmentProperty { get; } = DependencyProperty.Make(nameof(VerticalContentAlignment), typeof(VerticalAlignment), typeof(Control), VerticalAlignment.Center);
        public static DependencyProperty TemplateProperty { get; } = DependencyProperty.Make(nameof(Template), typeof(ControlTemplate), typeof(Control), null);

        public Brush Foreground { get => (Brush)GetValue(ForegroundProperty); set => SetValue(ForegroundProperty, value); }
        public Brush Background { get => (Brush)GetValue(BackgroundProperty); set => SetValue(BackgroundProperty, value); }
        public Brush BorderBrush { get => (Brush)GetValue(BorderBrushProperty); set => SetValue(BorderBrushProperty, value); }
        public Thickness BorderThickness { get => (Thickness)GetValue(BorderThicknessProperty); set => SetValue(BorderThicknessProperty, value); }
        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }
        public CornerRadius CornerRadius { get => (CornerRadius)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public FontWeight FontWeight { get => (FontWeight)GetValue(FontWeightProperty); set => SetValue(FontWeightProperty, value); }
        public FontFamily FontFamily { get => (FontFamily)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        /// <summary>
        /// In this stub the flag only affects this control. In UWP, a disabled control also
        /// disables the controls inside it and raises IsEnabledChanged.
        /// </summary>
        public bool IsEnabled { get => (bool)GetValue(IsEnabledProperty); set => SetValue(IsEnabledProperty, value); }
        public HorizontalAlignment HorizontalContentAlignment { get => (HorizontalAlignment)GetValue(HorizontalContentAlignmentProperty); set => SetValue(HorizontalContentAlignmentProperty, value); }
        public VerticalAlignment VerticalContentAlignment { get => (VerticalAlignment)GetValue(VerticalContentAlignmentProperty); set => SetValue(VerticalContentAlignmentProperty, value); }
        public ControlTemplate Template { get => (ControlTemplate)GetValue(TemplateProperty); set => SetValue(TemplateProperty, value); }
    }

    /// <summary>Shows Content: a UIElement directly, other data through ContentTemplate (its root gets DataContext = content).</summary>
    internal sealed class ContentHost
    {
        UIElement _shown;
        DataTemplate _shownTemplate;
        internal UIElement Shown => _shown;

        internal void Update(FrameworkElement host, object content, DataTemplate template)
        {
            if (content is not UIElement && template != null && template == _shownTemplate && _shown is FrameworkElement reused)
            {
                reused.DataContext = content;
                return;
            }
            if (_shown != null) host.RemoveVisualChild(_shown);
            _shown = null; _shownTemplate = null;
            var child = content as UIElement;
            if (child == null && template != null && content != null)
            {
                child = template.LoadContent() as UIElement;
                if (child is FrameworkElement fe) fe.DataContext = content;
                _shownTemplate = template;
            }
            else if (child == null && content != null)
                child = new TextBlock { Text = content.ToString() };
            _shown = child;
            if (child != null) host.AddVisualChild(child);
        }
    }

    [Portable.Xaml.Markup.ContentProperty(nameof(Content))]
    public class ContentControl : Control
    {
        public static DependencyProperty ContentProperty { get; } = DependencyProperty.Make(nameof(Content), typeof(object), typeof(ContentControl), null,
            cb: (d, e) => ((ContentControl)d).OnContentChanged(e.OldValue, e.NewValue));
        public static DependencyProperty ContentTemplateProperty { get; } = DependencyProperty.Make(nameof(ContentTemplate), typeof(DataTemplate), typeof(ContentControl), null,
            cb: (d, e) => ((ContentControl)d).ShowContent());

        public object Content { get => GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
        public DataTemplate ContentTemplate { get => (DataTemplate)GetValue(ContentTemplateProperty); set => SetValue(ContentTemplateProperty, value); }

        /// <summary>The element showing the content: the ContentTemplate's root, the content itself when it is an element, or a TextBlock holding its text.</summary>
        public UIElement ContentTemplateRoot => _host.Shown;

        readonly ContentHost _host = new();
        internal void ShowContent() => _host.Update(this, Content, ContentTemplate);

        protected virtual void OnContentChanged(object oldContent, object newContent) => ShowContent();
    }

    [Portable.Xaml.Markup.ContentProperty(nameof(Content))]
    public class ContentPresenter : FrameworkElement
    {
        public static DependencyProperty ContentProperty { get; } = DependencyProperty.Make(nameof(Content), typeof(object), typeof(ContentPresenter), null,
            cb: (d, e) => ((ContentPresenter)d).ShowContent());
        public static DependencyProperty ContentTemplateProperty { get; } = DependencyProperty.Make(nameof(ContentTemplate), typeof(DataTemplate), typeof(ContentPresenter), null,
            cb: (d, e) => ((ContentPresenter)d).ShowContent());
        public static DependencyProperty ContentTransitionsProperty { get; } = DependencyProperty.Make(nameof(ContentTransitions), typeof(Media.Animation.TransitionCollection), typeof(ContentPresenter), null);
        public static DependencyProperty BackgroundProperty { get; } = DependencyProperty.Make(nameof(Background), typeof(Brush), typeof(ContentPresenter), null);
        public static DependencyProperty BorderBrushProperty { get; } = DependencyProperty.Make(nameof(BorderBrush), typeof(Brush), typeof(ContentPresenter), null);
        public static DependencyProperty BorderThicknessProperty { get; } = DependencyProperty.Make(nameof(BorderThickness), typeof(Thickness), typeof(ContentPresenter), null, true);
        public static DependencyProperty CornerRadiusProperty { get; } = DependencyProperty.Make(nameof(CornerRadius), typeof(CornerRadius), typeof(ContentPresenter), null);
        public static DependencyProperty PaddingProperty { get; } = DependencyProperty.Make(nameof(Padding), typeof(Thickness), typeof(ContentPresenter), null, true);
        public static DependencyProperty HorizontalContentAlignmentProperty { get; } = DependencyProperty.Make(nameof(HorizontalContentAlignment), typeof(HorizontalAlignment), typeof(ContentPresenter), HorizontalAlignment.Left);
        public static DependencyProperty VerticalContentAlignmentProperty { get; } = DependencyProperty.Make(nameof(VerticalContentAlignment), typeof(VerticalAlignment), typeof(ContentPresenter), VerticalAlignment.Top);

        public object Content { get => GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
        public DataTemplate ContentTemplate { get => (DataTemplate)GetValue(ContentTemplateProperty); set => SetValue(ContentTemplateProperty, value); }
        public Media.Animation.TransitionCollection ContentTransitions { get => (Media.Animation.TransitionCollection)GetValue(ContentTransitionsProperty); set => SetValue(ContentTransitionsProperty, value); }
        public Brush Background { get => (Brush)GetValue(BackgroundProperty); set => SetValue(BackgroundProperty, value); }
        public Brush BorderBrush { get => (Brush)GetValue(BorderBrushProperty); set => SetValue(BorderBrushProperty, value); }
        public Thickness BorderThickness { get => (Thickness)GetValue(BorderThicknessProperty); set => SetValue(BorderThicknessProperty, value); }
        public CornerRadius CornerRadius { get => (CornerRadius)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }
        public HorizontalAlignment HorizontalContentAlignment { get => (HorizontalAlignment)GetValue(HorizontalContentAlignmentProperty); set => SetValue(HorizontalContentAlignmentProperty, value); }
        public VerticalAlignment VerticalContentAlignment { get => (VerticalAlignment)GetValue(VerticalContentAlignmentProperty); set => SetValue(VerticalContentAlignmentProperty, value); }

        readonly ContentHost _host = new();
        void ShowContent() => _host.Update(this, Content, ContentTemplate);

        internal override Size MeasureOverride(Size available) => Inset.MeasureChildren(this, available, Padding, BorderThickness);
        internal override void ArrangeOverride(Size size) => Inset.ArrangeChildren(this, size, Padding, BorderThickness);
    }

    [Portable.Xaml.Markup.ContentProperty(nameof(Content))]
    public class UserControl : Control
    {
        public static DependencyProperty ContentProperty { get; } = DependencyProperty.Make(nameof(Content), typeof(UIElement), typeof(UserControl), null,
            cb: (d, e) => { var u = (UserControl)d; u.RemoveVisualChild((UIElement)e.OldValue); u.AddVisualChild((UIElement)e.NewValue); });

        public UserControl() { }

        /// <summary>The Android runtime's wrapping constructor; here it builds an empty control.</summary>
        protected UserControl(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) { }

        public UIElement Content { get => (UIElement)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
    }

    public sealed class ScrollViewerViewChangedEventArgs
    {
        internal ScrollViewerViewChangedEventArgs(bool isIntermediate) { IsIntermediate = isIntermediate; }
        public bool IsIntermediate { get; }
    }

    /// <summary>
    /// Scrolls horizontally when HorizontalScrollBarVisibility and HorizontalScrollMode are not Disabled (vertically likewise).
    /// The layout pass sets ScrollableWidth/Height = content size - own size; ChangeView moves the offsets within them.
    /// </summary>
    public class ScrollViewer : ContentControl
    {
        public static DependencyProperty HorizontalScrollModeProperty { get; } = DependencyProperty.MakeAttached("HorizontalScrollMode", typeof(ScrollMode), typeof(ScrollViewer), ScrollMode.Enabled, true);
        public static DependencyProperty VerticalScrollModeProperty { get; } = DependencyProperty.MakeAttached("VerticalScrollMode", typeof(ScrollMode), typeof(ScrollViewer), ScrollMode.Enabled, true);
        public static DependencyProperty HorizontalScrollBarVisibilityProperty { get; } = DependencyProperty.MakeAttached("HorizontalScrollBarVisibility", typeof(ScrollBarVisibility), typeof(ScrollViewer), ScrollBarVisibility.Disabled, true);
        public static DependencyProperty VerticalScrollBarVisibilityProperty { get; } = DependencyProperty.MakeAttached("VerticalScrollBarVisibility", typeof(ScrollBarVisibility), typeof(ScrollViewer), ScrollBarVisibility.Visible, true);
        public static DependencyProperty ScrollableWidthProperty { get; } = DependencyProperty.Make(nameof(ScrollableWidth), typeof(double), typeof(ScrollViewer), 0.0);
        public static DependencyProperty ScrollableHeightProperty { get; } = DependencyProperty.Make(nameof(ScrollableHeight), typeof(double), typeof(ScrollViewer), 0.0);

        public static ScrollMode GetHorizontalScrollMode(DependencyObject element) => (ScrollMode)element.GetValue(HorizontalScrollModeProperty);
        public static void SetHorizontalScrollMode(DependencyObject element, ScrollMode value) => element.SetValue(HorizontalScrollModeProperty, value);
        public static ScrollMode GetVerticalScrollMode(DependencyObject element) => (ScrollMode)element.GetValue(VerticalScrollModeProperty);
        public static void SetVerticalScrollMode(DependencyObject element, ScrollMode value) => element.SetValue(VerticalScrollModeProperty, value);
        public static ScrollBarVisibility GetHorizontalScrollBarVisibility(DependencyObject element) => (ScrollBarVisibility)element.GetValue(HorizontalScrollBarVisibilityProperty);
        public static void SetHorizontalScrollBarVisibility(DependencyObject element, ScrollBarVisibility value) => element.SetValue(HorizontalScrollBarVisibilityProperty, value);
        public static ScrollBarVisibility GetVerticalScrollBarVisibility(DependencyObject element) => (ScrollBarVisibility)element.GetValue(VerticalScrollBarVisibilityProperty);
        public static void SetVerticalScrollBarVisibility(DependencyObject element, ScrollBarVisibility value) => element.SetValue(VerticalScrollBarVisibilityProperty, value);

        public ScrollMode HorizontalScrollMode { get => GetHorizontalScrollMode(this); set => SetHorizontalScrollMode(this, value); }
        public ScrollMode VerticalScrollMode { get => GetVerticalScrollMode(this); set => SetVerticalScrollMode(this, value); }
        public ScrollBarVisibility HorizontalScrollBarVisibility { get => GetHorizontalScrollBarVisibility(this); set => SetHorizontalScrollBarVisibility(this, value); }
        public ScrollBarVisibility VerticalScrollBarVisibility { get => GetVerticalScrollBarVisibility(this); set => SetVerticalScrollBarVisibility(this, value); }

        public double ScrollableWidth => (double)GetValue(ScrollableWidthProperty);
        public double ScrollableHeight => (double)GetValue(ScrollableHeightProperty);
        public double HorizontalOffset { get; private set; }
        public double VerticalOffset { get; private set; }

        public event EventHandler<ScrollViewerViewChangedEventArgs> ViewChanged;

        bool ScrollsH => HorizontalScrollBarVisibility != ScrollBarVisibility.Disabled && HorizontalScrollMode != ScrollMode.Disabled;
        bool ScrollsV => VerticalScrollBarVisibility != ScrollBarVisibility.Disabled && VerticalScrollMode != ScrollMode.Disabled;

        /// <summary>Moves to the given offsets (null keeps one), kept within 0..Scrollable; raises ViewChanged when the view moved.</summary>
        public bool ChangeView(double? horizontalOffset, double? verticalOffset, float? zoomFactor, bool disableAnimation = false)
        {
            // In this stub zoomFactor and disableAnimation are ignored: the offsets jump at once,
            // and ViewChanged is raised once, synchronously, with IsIntermediate false. In UWP,
            // zoomFactor changes the zoom, and the move is animated unless disableAnimation is
            // true. ViewChanged then follows as the view moves, with intermediate events while it
            // animates.
            double h = Math.Max(0, Math.Min(horizontalOffset ?? HorizontalOffset, ScrollableWidth));
            double v = Math.Max(0, Math.Min(verticalOffset ?? VerticalOffset, ScrollableHeight));
            if (h == HorizontalOffset && v == VerticalOffset) return true;
            HorizontalOffset = h; VerticalOffset = v;
            ViewChanged?.Invoke(this, new ScrollViewerViewChangedEventArgs(false));
            return true;
        }

        internal override Size MeasureOverride(Size available)
        {
            var inner = new Size(ScrollsH ? double.PositiveInfinity : available.Width, ScrollsV ? double.PositiveInfinity : available.Height);
            double w = 0, h = 0;
            foreach (var c in VisualChildren)
            {
                var s = Measure(c, inner);
                w = Math.Max(w, s.Width); h = Math.Max(h, s.Height);
            }
            return new Size(Math.Min(w, available.Width), Math.Min(h, available.Height));
        }

        internal override void ArrangeOverride(Size size)
        {
            double ew = 0, eh = 0;
            foreach (var c in VisualChildren)
            {
                var d = c is FrameworkElement fe ? fe.DesiredSize : default;
                double w = ScrollsH ? Math.Max(d.Width, size.Width) : size.Width, h = ScrollsV ? Math.Max(d.Height, size.Height) : size.Height;
                Arrange(c, new Rect(0, 0, w, h));
                ew = Math.Max(ew, w); eh = Math.Max(eh, h);
            }
            SetValueCore(ScrollableWidthProperty, Math.Max(0, ew - size.Width));
            SetValueCore(ScrollableHeightProperty, Math.Max(0, eh - size.Height));
            if (HorizontalOffset > ScrollableWidth || VerticalOffset > ScrollableHeight) ChangeView(HorizontalOffset, VerticalOffset, null);
        }
    }
}
