// Stand-in for Uno.UI (UWP API), which no registry here serves: DependencyObject, the property value store. Not the real framework.
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.UI.Core;
using Windows.UI.Xaml.Data;

namespace Windows.UI.Xaml
{
    public class DependencyObject
    {
        readonly Dictionary<DependencyProperty, object> _values = new();
        Dictionary<DependencyProperty, BindingExpression> _bindings;
        Dictionary<DependencyProperty, List<(long Token, DependencyPropertyChangedCallback Callback)>> _callbacks;
        static long _nextToken;

        /// <summary>
        /// In this stub every object returns the same main dispatcher. In UWP, Dispatcher belongs
        /// to the thread that created the object, so objects made on different UI threads have
        /// different dispatchers.
        /// </summary>
        public CoreDispatcher Dispatcher => CoreDispatcher.Main;

        /// <summary>
        /// In this stub there is no thread check, so any thread can read or write values. In UWP,
        /// accessing most dependency objects from a thread other than their own throws.
        /// </summary>
        public object GetValue(DependencyProperty dp)
            => _values.TryGetValue(dp, out var v) ? v : GetUnsetValue(dp);

        /// <summary>Value when nothing is set locally: inherited (DataContext) or the default.</summary>
        internal virtual object GetUnsetValue(DependencyProperty dp) => dp.DefaultValue;

        internal bool HasLocalValue(DependencyProperty dp) => _values.ContainsKey(dp);

        public object ReadLocalValue(DependencyProperty dp)
            => _values.TryGetValue(dp, out var v) ? v : DependencyProperty.UnsetValue;

        /// <summary>Like UWP, a local value replaces a OneWay/OneTime {Binding}; a TwoWay one stays and writes the value back; an x:Bind stays.</summary>
        public void SetValue(DependencyProperty dp, object value)
        {
            var expr = GetBindingExpression(dp);
            if (expr != null && !expr.IsUpdatingTarget)
            {
                if (expr.ParentBinding.Mode == BindingMode.TwoWay)
                {
                    SetValueCore(dp, value);
                    expr.UpdateSource();
                    return;
                }
                if (!expr.ParentBinding.IsXBind) ClearBinding(dp);
            }
            SetValueCore(dp, value);
        }

        internal void SetValueCore(DependencyProperty dp, object value)
        {
            if (value == DependencyProperty.UnsetValue) { ClearValueCore(dp); return; }
            var old = GetValue(dp);
            _values[dp] = value;
            if (!Equals(old, value)) RaisePropertyChanged(dp, old, value);
        }

        public void ClearValue(DependencyProperty dp)
        {
            ClearBinding(dp);
            ClearValueCore(dp);
        }

        void ClearValueCore(DependencyProperty dp)
        {
            if (!_values.ContainsKey(dp)) return;
            var old = GetValue(dp);
            _values.Remove(dp);
            var now = GetValue(dp);
            if (!Equals(old, now)) RaisePropertyChanged(dp, old, now);
        }

        internal void RaisePropertyChanged(DependencyProperty dp, object oldValue, object newValue)
        {
            OnPropertyChanged(dp, oldValue, newValue);
            dp.Metadata?.PropertyChangedCallback?.Invoke(this, new DependencyPropertyChangedEventArgs(dp, oldValue, newValue));
            if (_callbacks != null && _callbacks.TryGetValue(dp, out var list))
                foreach (var c in list.ToArray()) c.Callback(this, dp);
        }

        /// <summary>Hook for the stand-in's own types, run before the metadata callback.</summary>
        internal virtual void OnPropertyChanged(DependencyProperty dp, object oldValue, object newValue) { }

        public long RegisterPropertyChangedCallback(DependencyProperty dp, DependencyPropertyChangedCallback callback)
        {
            _callbacks ??= new();
            if (!_callbacks.TryGetValue(dp, out var list)) _callbacks[dp] = list = new();
            var token = ++_nextToken;
            list.Add((token, callback));
            return token;
        }

        public void UnregisterPropertyChangedCallback(DependencyProperty dp, long token)
        {
            if (_callbacks != null && _callbacks.TryGetValue(dp, out var list)) list.RemoveAll(c => c.Token == token);
        }

        internal BindingExpression GetBindingExpression(DependencyProperty dp)
            => _bindings != null && _bindings.TryGetValue(dp, out var e) ? e : null;

        internal IEnumerable<BindingExpression> BindingExpressions
            => _bindings?.Values.ToArray() ?? Enumerable.Empty<BindingExpression>();

        internal void SetBindingCore(DependencyProperty dp, BindingBase binding)
        {
            ClearBinding(dp);
            if (binding is not Binding b) return;
            var expr = new BindingExpression(this, dp, b);
            (_bindings ??= new())[dp] = expr;
            expr.Activate();
        }

        void ClearBinding(DependencyProperty dp)
        {
            if (_bindings != null && _bindings.Remove(dp, out var old)) old.Detach();
        }
    }
}
