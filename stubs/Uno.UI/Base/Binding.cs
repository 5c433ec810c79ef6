// Stand-in for Uno.UI (UWP API), which no registry here serves: the Binding engine of Windows.UI.Xaml.Data. Not the real framework.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace Windows.UI.Xaml.Data
{
    public enum BindingMode { OneWay = 1, OneTime = 2, TwoWay = 3 }

    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, string language);
        object ConvertBack(object value, Type targetType, object parameter, string language);
    }

    public class BindingBase : DependencyObject { }

    internal sealed class PropertyPathConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            => value is string s ? new PropertyPath(s) : base.ConvertFrom(context, culture, value);
    }

    [TypeConverter(typeof(PropertyPathConverter))]
    public sealed class PropertyPath : DependencyObject
    {
        public PropertyPath(string path) { Path = path ?? ""; }
        public string Path { get; }
        public override string ToString() => Path;
    }

    public class Binding : BindingBase
    {
        /// <summary>
        /// This stub has no RelativeSource, FallbackValue, TargetNullValue, UpdateSourceTrigger or
        /// ConverterLanguage, all of which UWP's Binding has.
        /// </summary>
        public PropertyPath Path { get; set; }
        public BindingMode Mode { get; set; } = BindingMode.OneWay;
        public IValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }
        public string ElementName { get; set; }
        public object Source { get; set; }

        // x:Bind support, set by the XAML side (Uno.UI.Xaml.BindingHelper / the loader):
        /// <summary>x:Bind: not evaluated before the target's Loading (or Refresh); non-public members allowed; bool converts to Visibility.</summary>
        internal bool IsXBind { get; set; }
        /// <summary>Compiled x:Bind path: value = XBindGetter(Source); re-read when Source raises PropertyChanged for one of XBindProperties.</summary>
        internal Func<object, object> XBindGetter { get; set; }
        internal Action<object, object> XBindSetter { get; set; }
        internal string[] XBindProperties { get; set; }
    }

    /// <summary>
    /// Live link of one Binding to one target property. Source: Source, else the ElementName element (looked up through
    /// FindName, retried when the target gets a parent or Loading), else the target's DataContext (followed when it changes).
    /// The path is walked step by step, following INotifyPropertyChanged and dependency properties at each step.
    /// </summary>
    public sealed class BindingExpression
    {
        readonly DependencyObject _target;
        readonly DependencyProperty _dp;
        readonly List<Action> _unsubscribe = new();
        long _dataContextToken = -1;
        bool _active, _pendingXBind;
        object _leafOwner; string _leafName; // last step of the path, for TwoWay write-back
        internal bool IsUpdatingTarget { get; private set; }

        internal BindingExpression(DependencyObject target, DependencyProperty dp, Binding binding)
        {
            _target = target; _dp = dp; ParentBinding = binding;
        }

        public Binding ParentBinding { get; }
        public object DataItem { get; private set; }

        internal void Activate()
        {
            _active = true;
            var b = ParentBinding;
            if (b.Source == null && b.ElementName == null && _target is FrameworkElement fe)
                _dataContextToken = fe.RegisterPropertyChangedCallback(FrameworkElement.DataContextProperty, (s, p) => Evaluate());
            if (b.IsXBind) _pendingXBind = true;
            else Evaluate();
        }

        internal void Detach()
        {
            _active = false;
            Unsubscribe();
            if (_dataContextToken >= 0) _target.UnregisterPropertyChangedCallback(FrameworkElement.DataContextProperty, _dataContextToken);
        }

        /// <summary>Evaluates the binding now (x:Bind's Update).</summary>
        internal void Refresh()
        {
            _pendingXBind = false;
            Evaluate();
        }

        /// <summary>Called when the target gets a parent or Loading: pending x:Bind and unresolved ElementName bindings evaluate now.</summary>
        internal void ResolveDeferred()
        {
            if (!_active) return;
            if (_pendingXBind) { if (_target is FrameworkElement { IsLoaded: true }) Refresh(); }
            else if (ParentBinding.ElementName != null && DataItem == null) Evaluate();
        }

        object FindRoot()
        {
            var b = ParentBinding;
            if (b.Source != null) return b.Source;
            if (b.ElementName != null) return (_target as FrameworkElement)?.FindName(b.ElementName);
            return (_target as FrameworkElement)?.DataContext;
        }

        void Unsubscribe()
        {
            foreach (var u in _unsubscribe) u();
            _unsubscribe.Clear();
        }

        void Evaluate()
        {
            if (!_active || _pendingXBind) return;
            Unsubscribe();
            var b = ParentBinding;
            bool track = b.Mode != BindingMode.OneTime;
            var root = FindRoot();
            DataItem = root;
            _leafOwner = null; _leafName = null;
            if (root == null && b.ElementName != null) return; // not found yet: retried later
            object value;
            bool ok = true;
            if (b.XBindGetter != null)
            {
                if (track && root is INotifyPropertyChanged npc && b.XBindProperties != null)
                    Observe(npc, null, b.XBindProperties);
                value = root == null ? null : b.XBindGetter(root);
            }
            else
            {
                value = root;
                // The path is split on dots only, and TryGet skips indexed properties. So an
                // indexer step such as "Items[0]" or an attached-property step such as
                // "(Grid.Row)" does not resolve in this stub, while UWP's binding paths support
                // both.
                var steps = (b.Path?.Path ?? "").Split('.', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
                foreach (var step in steps)
                {
                    if (value == null) { ok = false; break; }
                    _leafOwner = value; _leafName = step;
                    if (!TryGet(value, step, track, out value)) { ok = false; break; }
                }
            }
            SetTarget(ok ? value : null, ok);
        }

        BindingFlags Flags => BindingFlags.Instance | BindingFlags.Public | (ParentBinding.IsXBind ? BindingFlags.NonPublic : 0);

        bool TryGet(object obj, string name, bool track, out object value)
        {
            if (obj is DependencyObject d && DependencyProperty.Find(obj.GetType(), name) is { } dp)
            {
                if (track)
                {
                    var token = d.RegisterPropertyChangedCallback(dp, (s, p) => Evaluate());
                    _unsubscribe.Add(() => d.UnregisterPropertyChangedCallback(dp, token));
                }
                value = d.GetValue(dp);
                return true;
            }
            if (track && obj is INotifyPropertyChanged npc) Observe(npc, name, null);
            var prop = obj.GetType().GetProperty(name, Flags);
            if (prop != null && prop.GetIndexParameters().Length == 0) { value = prop.GetValue(obj); return true; }
            var field = ParentBinding.IsXBind ? obj.GetType().GetField(name, Flags) : null;
            value = field?.GetValue(obj);
            return field != null;
        }

        void Observe(INotifyPropertyChanged npc, string name, string[] names)
        {
            PropertyChangedEventHandler h = (s, e) =>
            {
                if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == name || (names != null && Array.IndexOf(names, e.PropertyName) >= 0))
                    Evaluate();
            };
            npc.PropertyChanged += h;
            _unsubscribe.Add(() => npc.PropertyChanged -= h);
        }

        void SetTarget(object value, bool resolved)
        {
            var b = ParentBinding;
            if (b.Converter != null && resolved)
                value = b.Converter.Convert(value, _dp.PropertyType, b.ConverterParameter, "");
            if (!resolved) value = DependencyProperty.UnsetValue;
            else if (value != DependencyProperty.UnsetValue && !TryCoerce(value, _dp.PropertyType, out value)) return;
            IsUpdatingTarget = true;
            try { _target.SetValueCore(_dp, value); }
            finally { IsUpdatingTarget = false; }
        }

        bool TryCoerce(object value, Type type, out object result)
        {
            result = value;
            if (value == null)
            {
                if (type.IsValueType && Nullable.GetUnderlyingType(type) == null) result = DependencyProperty.UnsetValue;
                return true;
            }
            if (type.IsInstanceOfType(value)) return true;
            return ValueConversion.TryConvert(value, Nullable.GetUnderlyingType(type) ?? type, ParentBinding.IsXBind, out result);
        }

        /// <summary>TwoWay: writes the target's value back to the end of the path (through ConvertBack when there is a converter).</summary>
        public void UpdateSource()
        {
            var b = ParentBinding;
            var value = _target.GetValue(_dp);
            if (b.XBindSetter != null)
            {
                if (DataItem != null) b.XBindSetter(DataItem, b.Converter != null ? b.Converter.ConvertBack(value, typeof(object), b.ConverterParameter, "") : value);
                return;
            }
            if (_leafOwner == null) return;
            if (_leafOwner is DependencyObject d && DependencyProperty.Find(_leafOwner.GetType(), _leafName) is { } dp)
            {
                if (b.Converter != null) value = b.Converter.ConvertBack(value, dp.PropertyType, b.ConverterParameter, "");
                if (TryCoerce(value, dp.PropertyType, out var v)) d.SetValue(dp, v);
                return;
            }
            var prop = _leafOwner.GetType().GetProperty(_leafName, Flags);
            var field = prop == null ? _leafOwner.GetType().GetField(_leafName, Flags) : null;
            var type = prop?.PropertyType ?? field?.FieldType;
            if (type == null || (prop != null && !prop.CanWrite)) return;
            if (b.Converter != null) value = b.Converter.ConvertBack(value, type, b.ConverterParameter, "");
            if (!TryCoerce(value, type, out var c) || c == DependencyProperty.UnsetValue) return;
            if (prop != null) prop.SetValue(_leafOwner, c); else field.SetValue(_leafOwner, c);
        }
    }

    /// <summary>Converts a non-null value to a property's (non-nullable) type: strings through type converters, enums,
    /// IConvertible, and bool -> Visibility where asked.</summary>
    internal static class ValueConversion
    {
        internal static bool TryConvert(object value, Type u, bool boolToVisibility, out object result)
        {
            result = value;
            try
            {
                if (boolToVisibility && value is bool bv && u == typeof(Visibility)) result = bv ? Visibility.Visible : Visibility.Collapsed;
                else if (u == typeof(string)) result = System.Convert.ToString(value, CultureInfo.InvariantCulture);
                else if (u.IsEnum) result = value is string s ? Enum.Parse(u, s, true) : Enum.ToObject(u, value);
                else if (TypeDescriptor.GetConverter(u) is { } tc && tc.CanConvertFrom(value.GetType())) result = tc.ConvertFrom(null, CultureInfo.InvariantCulture, value);
                else if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(u)) result = System.Convert.ChangeType(value, u, CultureInfo.InvariantCulture);
                else return false;
                return true;
            }
            catch (Exception e) when (e is FormatException or InvalidCastException or ArgumentException or NotSupportedException or OverflowException)
            {
                return false;
            }
        }
    }
}
