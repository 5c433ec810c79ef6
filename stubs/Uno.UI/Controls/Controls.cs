// Stand-in for Uno.UI (UWP API), which no registry here serves: text, icon, image, button, toggle, range and progress
// controls with their values and events (sizes for the stand-in's layout are estimated; nothing is drawn). Not the real framework.
using System;
using System.Windows.Input;
using Windows.Foundation;
using Windows.UI.Text;
using Windows.UI.Xaml.Media;

namespace Windows.UI.Xaml.Controls
{
    public sealed class TextBlock : FrameworkElement
    {
        public static DependencyProperty TextProperty { get; } = DependencyProperty.Make(nameof(Text), typeof(string), typeof(TextBlock), "", true);
        public static DependencyProperty ForegroundProperty { get; } = DependencyProperty.Make(nameof(Foreground), typeof(Brush), typeof(TextBlock), null);
        public static DependencyProperty FontSizeProperty { get; } = DependencyProperty.Make(nameof(FontSize), typeof(double), typeof(TextBlock), 14.0, true);
        public static DependencyProperty FontWeightProperty { get; } = DependencyProperty.Make(nameof(FontWeight), typeof(FontWeight), typeof(TextBlock), FontWeights.Normal);
        public static DependencyProperty FontFamilyProperty { get; } = DependencyProperty.Make(nameof(FontFamily), typeof(FontFamily), typeof(TextBlock), null);
        public static DependencyProperty TextAlignmentProperty { get; } = DependencyProperty.Make(nameof(TextAlignment), typeof(TextAlignment), typeof(TextBlock), TextAlignment.Left);
        public static DependencyProperty TextWrappingProperty { get; } = DependencyProperty.Make(nameof(TextWrapping), typeof(TextWrapping), typeof(TextBlock), TextWrapping.NoWrap, true);

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Brush Foreground { get => (Brush)GetValue(ForegroundProperty); set => SetValue(ForegroundProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public FontWeight FontWeight { get => (FontWeight)GetValue(FontWeightProperty); set => SetValue(FontWeightProperty, value); }
        public FontFamily FontFamily { get => (FontFamily)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public TextAlignment TextAlignment { get => (TextAlignment)GetValue(TextAlignmentProperty); set => SetValue(TextAlignmentProperty, value); }
        public TextWrapping TextWrapping { get => (TextWrapping)GetValue(TextWrappingProperty); set => SetValue(TextWrappingProperty, value); }

        /// <summary>Estimate: half the font size per character, 4/3 of it per line; wrapped text takes more lines instead of width.</summary>
        internal override Size MeasureOverride(Size available)
        {
            var text = Text ?? "";
            if (text.Length == 0) return default;
            // FontFamily, FontWeight and TextAlignment have no effect on this size, whereas the
            // real TextBlock measures the font's actual glyphs. Example: 10 characters at size 14
            // give width 70; with wrapping and 30 available, Math.Ceiling(70 / 30) = 3 lines, so
            // the result is 30 wide by 3 × 14 × 4/3 = 56 high.
            double w = text.Length * FontSize * 0.5, lines = 1;
            if (TextWrapping != TextWrapping.NoWrap && w > available.Width && available.Width > 0)
            {
                lines = Math.Ceiling(w / available.Width);
                w = available.Width;
            }
            return new Size(w, lines * FontSize * 4 / 3);
        }
    }

    public sealed class TextChangedEventArgs : RoutedEventArgs { }
    public delegate void TextChangedEventHandler(object sender, TextChangedEventArgs e);

    public class TextBox : Control
    {
        public static DependencyProperty TextProperty { get; } = DependencyProperty.Make(nameof(Text), typeof(string), typeof(TextBox), "", true,
            (d, e) => ((TextBox)d).TextChanged?.Invoke(d, new TextChangedEventArgs()));
        public static DependencyProperty PlaceholderTextProperty { get; } = DependencyProperty.Make(nameof(PlaceholderText), typeof(string), typeof(TextBox), "");
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value ?? ""); }
        public string PlaceholderText { get => (string)GetValue(PlaceholderTextProperty); set => SetValue(PlaceholderTextProperty, value); }
        public event TextChangedEventHandler TextChanged;
        /// <summary>
        /// The width is a fixed 200 (or less, when less is available) whatever Text or
        /// PlaceholderText hold, whereas the real TextBox sizes from its template and content; with
        /// FontSize 14 the height is 14 × 4/3 + 12 ≈ 30.67.
        /// </summary>
        internal override Size MeasureOverride(Size available) => new Size(Math.Min(available.Width, 200), FontSize * 4 / 3 + 12);
    }

    public sealed class Image : FrameworkElement
    {
        public static DependencyProperty SourceProperty { get; } = DependencyProperty.Make(nameof(Source), typeof(ImageSource), typeof(Image), null);
        public ImageSource Source { get => (ImageSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
    }

    public class IconElement : FrameworkElement
    {
        public static DependencyProperty ForegroundProperty { get; } = DependencyProperty.Make(nameof(Foreground), typeof(Brush), typeof(IconElement), null);
        public Brush Foreground { get => (Brush)GetValue(ForegroundProperty); set => SetValue(ForegroundProperty, value); }
    }

    public sealed class FontIcon : IconElement
    {
        public static DependencyProperty GlyphProperty { get; } = DependencyProperty.Make(nameof(Glyph), typeof(string), typeof(FontIcon), "");
        public static DependencyProperty FontSizeProperty { get; } = DependencyProperty.Make(nameof(FontSize), typeof(double), typeof(FontIcon), 20.0, true);
        public static DependencyProperty FontWeightProperty { get; } = DependencyProperty.Make(nameof(FontWeight), typeof(FontWeight), typeof(FontIcon), FontWeights.Normal);
        public static DependencyProperty FontFamilyProperty { get; } = DependencyProperty.Make(nameof(FontFamily), typeof(FontFamily), typeof(FontIcon), null);
        public string Glyph { get => (string)GetValue(GlyphProperty); set => SetValue(GlyphProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public FontWeight FontWeight { get => (FontWeight)GetValue(FontWeightProperty); set => SetValue(FontWeightProperty, value); }
        public FontFamily FontFamily { get => (FontFamily)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        /// <summary>
        /// A fixed FontSize square, whatever the Glyph, whereas the real FontIcon measures the
        /// glyph in its font.
        /// </summary>
        internal override Size MeasureOverride(Size available) => new Size(FontSize, FontSize);
    }

    /// <summary>Focus-change arguments of the Android view under an Uno control (the library sets a TV focus border with them).</summary>
    public sealed class FocusChangeEventArgs : EventArgs
    {
        public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; }
        public bool HasFocus { get; }
    }

    public class ButtonBase : ContentControl
    {
        public static DependencyProperty CommandProperty { get; } = DependencyProperty.Make(nameof(Command), typeof(ICommand), typeof(ButtonBase), null);
        public static DependencyProperty CommandParameterProperty { get; } = DependencyProperty.Make(nameof(CommandParameter), typeof(object), typeof(ButtonBase), null);
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        public event RoutedEventHandler Click;

        // Android view members that Uno's controls carry on that platform.
        public bool Focusable { get; set; }
        public bool FocusableInTouchMode { get; set; }
        public event EventHandler<FocusChangeEventArgs> FocusChange;
        internal void RaiseFocusChange(bool hasFocus) => FocusChange?.Invoke(this, new FocusChangeEventArgs(hasFocus));

        /// <summary>A click: Click, then Command (when it can execute). Nothing happens on a disabled button.</summary>
        internal void OnClick()
        {
            if (!IsEnabled) return;
            Click?.Invoke(this, new RoutedEventArgs(this));
            var cmd = Command;
            if (cmd != null && cmd.CanExecute(CommandParameter)) cmd.Execute(CommandParameter);
        }
    }

    public class Button : ButtonBase { }

    public sealed class ToggleSwitch : Control
    {
        public static DependencyProperty IsOnProperty { get; } = DependencyProperty.Make(nameof(IsOn), typeof(bool), typeof(ToggleSwitch), false, false,
            (d, e) => ((ToggleSwitch)d).Toggled?.Invoke(d, new RoutedEventArgs(d)));
        public static DependencyProperty OnContentProperty { get; } = DependencyProperty.Make(nameof(OnContent), typeof(object), typeof(ToggleSwitch), null);
        public static DependencyProperty OffContentProperty { get; } = DependencyProperty.Make(nameof(OffContent), typeof(object), typeof(ToggleSwitch), null);
        public bool IsOn { get => (bool)GetValue(IsOnProperty); set => SetValue(IsOnProperty, value); }
        public object OnContent { get => GetValue(OnContentProperty); set => SetValue(OnContentProperty, value); }
        public object OffContent { get => GetValue(OffContentProperty); set => SetValue(OffContentProperty, value); }
        public event RoutedEventHandler Toggled;
        /// <summary>
        /// A fixed 40 by 20 that ignores OnContent, OffContent and any header, whereas the real
        /// ToggleSwitch sizes from its template.
        /// </summary>
        internal override Size MeasureOverride(Size available) => new Size(40, 20);
    }
}

namespace Windows.UI.Xaml.Controls.Primitives
{
    public sealed class RangeBaseValueChangedEventArgs : RoutedEventArgs
    {
        internal RangeBaseValueChangedEventArgs(object source, double oldValue, double newValue) : base(source) { OldValue = oldValue; NewValue = newValue; }
        public double OldValue { get; }
        public double NewValue { get; }
    }

    public delegate void RangeBaseValueChangedEventHandler(object sender, RangeBaseValueChangedEventArgs e);

    /// <summary>Value is kept within Minimum..Maximum; the value asked for is remembered and re-applied when the range changes.</summary>
    public class RangeBase : Control
    {
        public static DependencyProperty MinimumProperty { get; } = DependencyProperty.Make(nameof(Minimum), typeof(double), typeof(RangeBase), 0.0, false, (d, e) => ((RangeBase)d).Coerce());
        public static DependencyProperty MaximumProperty { get; } = DependencyProperty.Make(nameof(Maximum), typeof(double), typeof(RangeBase), 100.0, false, (d, e) => ((RangeBase)d).Coerce());
        public static DependencyProperty ValueProperty { get; } = DependencyProperty.Make(nameof(Value), typeof(double), typeof(RangeBase), 0.0, false, OnValueChanged);

        public double Minimum { get => (double)GetValue(MinimumProperty); set => SetValue(MinimumProperty, value); }
        public double Maximum { get => (double)GetValue(MaximumProperty); set => SetValue(MaximumProperty, value); }
        public double Value { get => (double)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public event RangeBaseValueChangedEventHandler ValueChanged;

        double _requested;
        bool _coercing;

        double Clamp(double v) => Math.Max(Minimum, Math.Min(v, Math.Max(Minimum, Maximum)));

        static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var r = (RangeBase)d;
            if (r._coercing) return;
            r._requested = (double)e.NewValue;
            var c = r.Clamp(r._requested);
            if (c != r._requested) r.SetCoerced(c);
            if (c != (double)e.OldValue) r.ValueChanged?.Invoke(r, new RangeBaseValueChangedEventArgs(r, (double)e.OldValue, c));
        }

        void Coerce()
        {
            var old = Value;
            var c = Clamp(_requested);
            if (c == old) return;
            SetCoerced(c);
            ValueChanged?.Invoke(this, new RangeBaseValueChangedEventArgs(this, old, c));
        }

        void SetCoerced(double v)
        {
            _coercing = true;
            try { SetValueCore(ValueProperty, v); }
            finally { _coercing = false; }
        }
    }
}

namespace Windows.UI.Xaml.Controls
{
    public class Slider : Primitives.RangeBase
    {
        internal override Size MeasureOverride(Size available) => new Size(Math.Min(available.Width, 200), 32);
    }

    public class ProgressBar : Primitives.RangeBase
    {
        /// <summary>
        /// A fixed 0 by 4 whatever is available, whereas the real ProgressBar sizes from its
        /// template.
        /// </summary>
        internal override Size MeasureOverride(Size available) => new Size(0, 4);
    }

    public sealed class ProgressRing : Control
    {
        public static DependencyProperty IsActiveProperty { get; } = DependencyProperty.Make(nameof(IsActive), typeof(bool), typeof(ProgressRing), false);
        public bool IsActive { get => (bool)GetValue(IsActiveProperty); set => SetValue(IsActiveProperty, value); }
    }
}
